using LuaInterface;
using UnityEngine;

/// <summary>
/// Owns the Lua state. The host hands it the game's Lua through DoString, and components call the
/// game's global Lua functions through CallFunction.
/// </summary>
public class LuaManager : MonoBehaviour
{
    public static LuaManager Instance { get; private set; }

    NLua.Lua _lua;

    void Awake()
    {
        Instance = this;
        _lua = new NLua.Lua();
    }

    public object[] DoString(string chunk)
    {
        return _lua.DoString(chunk);
    }

    /// <summary>
    /// Does nothing when there is no global function of that name.
    /// </summary>
    public void CallFunction(string name, params object[] args)
    {
        LuaFunction func = _lua[name] as LuaFunction;
        LuaFunctionHelper.Call(func, args);
        LuaFunctionHelper.Dispose(func);
    }
}
