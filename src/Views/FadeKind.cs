/*
 * Names a fade choice: fading in, fading out, both, or none.
 */
namespace Small_DisplayTS.Views
{
    public enum FadeKind
    {
        InFade,
        OutFade,
        AllFades,
        NoFade
    }
}
