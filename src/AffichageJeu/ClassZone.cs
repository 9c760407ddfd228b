/*
 * Base for rectangular screen zones. Draw fills the zone's rectangle with one shared white pixel
 * tinted by backcolor, then draws the buttons in list order. clicXY passes a click to every button
 * whose box contains it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TalroVia.AffichageJeu
{
    public abstract class ClassZone
    {
        public int height;
        public int width;
        public Vector2 position;
        public Color backcolor;

        public List<ClassBouton> listeBoutons = new List<ClassBouton>();

        public void AddBouton(ClassBouton b)
        {
            listeBoutons.Add(b);
            // The zone's position is copied when the button is added, so moving the zone later
            // leaves this offset as it was.
            b.offset = position;
        }

        public void RemoveBouton(ClassBouton b)
        {
            listeBoutons.Remove(b);
        }

        /// <summary>
        /// 1x1 white texture, drawn stretched and tinted to fill a zone's rectangle.
        /// </summary>
        static Texture2D pixel;
        /// <summary>
        /// Created on the first call, then reused by every zone, because the field is static.
        /// </summary>
        static Texture2D pixelBlanc(GraphicsDevice device)
        {
            if (pixel == null)
            {
                pixel = new Texture2D(device, 1, 1);
                pixel.SetData(new Color[] { Color.White });
            }
            return pixel;
        }

        internal virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            // Transparent means no background, so nothing is filled and whatever lies below
            // stays visible.
            if (backcolor != Color.Transparent)
                spriteBatch.Draw(pixelBlanc(spriteBatch.GraphicsDevice), new Rectangle((int)position.X, (int)position.Y, width, height), backcolor);
            spriteBatch.End();
            foreach(ClassBouton b in listeBoutons)
                b.Draw(spriteBatch);
        }

        internal virtual void clicXY(int x, int y)
        {
            foreach (ClassBouton b in listeBoutons)
            {
                // Bounds are inclusive and use the button's own position, so x and y must be in
                // that same frame. A button at (325,62) sized 70 by 18 accepts x = 395 and
                // receives the local point (70, y - 62).
                if(b!=null && 
                    b.position.X <= x && x <= b.position.X + b.width &&
                    b.position.Y <= y && y <= b.position.Y + b.height)
                    b.clicXY(x - (int)b.position.X, y - (int)b.position.Y);
            }
        }

        internal virtual void initialiser(ContentManager content)
        {
        }

    }
}
