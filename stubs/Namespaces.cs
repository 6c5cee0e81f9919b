// Namespaces the scripts import and use nothing from: Spine's Unity runtime, Unity's
// serialization attributes.
namespace Spine.Unity
{
}

namespace UnityEngine.Serialization
{
}
