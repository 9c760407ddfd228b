/*
 * A fixed strip of 600 by 85 pixels at (100,515) that serves as the base for contextual panels. It
 * draws a decorative border twice at half scale over the zone's own drawing, the second copy 300
 * pixels to the right, and it drops clicks during a computer player's turn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneContextuelle : ClassZone
    {
        static Texture2D SpriteBorderMilieu;

        public ClassZoneContextuelle()
        {
            backcolor = Color.BurlyWood;
            position = new Vector2(100, 515);
            width = 600;
            height = 85;



        }

        internal override void initialiser(ContentManager content)
        {
            SpriteBorderMilieu = content.Load<Texture2D>("Sprites/SpriteBorderMilieu");
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            spriteBatch.Begin();
            spriteBatch.Draw(SpriteBorderMilieu, position, null, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            spriteBatch.Draw(SpriteBorderMilieu, position + new Vector2(300, 0), null, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);

            spriteBatch.End();
        }

        internal override void clicXY(int x, int y)
        {
            // Clicks pass on when there is no current player or the current player is human; only
            // a non-human current player blocks them.
            if (!(ClassEtatPartie.joueurCourant() != null && !ClassEtatPartie.joueurCourant().estHumain))

                base.clicXY(x, y);
        }
    }
}
