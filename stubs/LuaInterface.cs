// ToLua's LuaInterface is not served: LuaFunction is NLua's, and the namespace stays empty so that
// `using LuaInterface;` compiles unchanged.
global using LuaFunction = NLua.LuaFunction;

namespace LuaInterface
{
}
