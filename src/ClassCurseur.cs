/*
 * Wraps one public texture, set by the constructor and replaceable afterwards; the type has no
 * behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TalroVia
{
    public class ClassCurseur //non dérivée de ClassZone 
    {
        public Texture2D Sprite;
        public ClassCurseur(Texture2D sprite)
        {
            Sprite = sprite;
        }
    }
}
