// Each test starts from an empty scene. The engine's state is static, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
    public SceneTest()
    {
        UnityHost.NewScene();
    }

    // The game's Lua, as the example hands it to LuaManager.
    protected static LuaManager StartLua()
    {
        LuaManager lua = new GameObject("Lua").AddComponent<LuaManager>();
        lua.DoString(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "game.lua")));
        return lua;
    }
}
