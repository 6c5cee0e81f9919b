using LuaInterface;

/// <summary>
/// Calls and disposes Lua functions that may not have been registered.
/// </summary>
public class LuaFunctionHelper
{
    public static void Call(LuaFunction func, params object[] args)
    {
        if (func != null)
        {
            func.Call(args);
        }
    }

    public static void Dispose(LuaFunction func)
    {
        if (func != null)
        {
            func.Dispose();
        }
    }
}
