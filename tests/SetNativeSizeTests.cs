/*
 * Checks that SetNativeSize sizes an image to its sprite on the first frame and then removes
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SetNativeSizeTests : SceneTest
{
    [Fact]
    public void SizesTheImageToItsSpriteOnStartThenRemovesItself()
    {
        GameObject icon = new GameObject("Icon", typeof(RectTransform));
        UnityHost.Add<Image>(icon, "_sprite", Sprite.Create(new Rect(0, 0, 64, 32), 200, Vector4.zero));
        icon.AddComponent<SetNativeSize>();
        UnityHost.RunFrame(0.02f);

        // A 64 by 32 pixel sprite at 200 pixels per unit comes out at 32 by 16.
        Assert.Equal(new Vector2(32, 16), ((RectTransform)icon.transform).sizeDelta);
        Assert.Null(icon.GetComponent<SetNativeSize>());
    }
}
