using Spine.Unity;

/// <summary>
/// 	A view is basic structure of an UI. There are several different types of view left side menu, right side menu, cash in view, active window, splash, ect...
/// Each type has a common and unique properties which need to be setted.
/// </summary>
public class ViewOptions : PrefabOptions
{

}
