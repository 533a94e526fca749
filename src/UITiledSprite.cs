/*
 * Makes an NGUI sliced sprite report the Tiled type, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    public override Type type { get { return Type.Tiled; } }
}
