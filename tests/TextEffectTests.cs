/*
 * Checks that TextEffect adds the mesh effect named by _effectType once the game's Lua is loaded,
 * greys and restores its colour, and swaps or removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextEffectTests : SceneTest
{
    [Fact]
    public void LuaPicksTheEffectAndGreyIsRestored()
    {
        StartLua();
        GameObject label = new GameObject("Label", typeof(Text));
        TextEffect effect = UnityHost.Add<TextEffect>(label, "_effectType", "Outline");
        Outline outline = label.GetComponent<Outline>();
        Assert.Equal(new Color(1, 0, 0, 1), outline.effectColor);

        effect.SetGreyEffect(true);
        Assert.Equal(new Color(0.27f, 0.27f, 0.27f, 1), outline.effectColor);
        effect.SetGreyEffect(false);
        Assert.Equal(new Color(1, 0, 0, 1), outline.effectColor);

        effect.SetEffectType("Shadow");
        Assert.IsType<Shadow>(label.GetComponent<BaseMeshEffect>());
        Assert.Equal(new Color(0, 0, 0, 0.5f), label.GetComponent<Shadow>().effectColor);

        effect.SetEffectType("None");
        // With None no mesh effect is left on the label.
        Assert.Null(label.GetComponent<BaseMeshEffect>());
    }
}
