/*
 * Draws a 100 by 100 box at the bottom left of the screen. After the base zone has drawn, the box
 * shows one icon picked from the shared game phase and a border sprite along its edge. The four
 * textures are static and shared by every instance, so initialiser must load them before the first
 * Draw.
 */
using TalroVia.MoteurJeu;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneMiniMap: ClassZone
    {

        static Texture2D SpriteBorder;
        static Texture2D SpriteDeplacement;
        static Texture2D SpriteCombat;
        static Texture2D SpriteRenforts;

        public ClassZoneMiniMap()
	    {
            backcolor = Color.BurlyWood;

            // With the box at (0, 500), the icon rectangle below lands at (5, 515) and is 80 by 80
            // pixels, so it stays inside the box.
            position = new Vector2(0, 500);
            width = 100;
            height = 100;
	    }


        internal override void initialiser(ContentManager content)
        {
            SpriteBorder = content.Load<Texture2D>("Sprites/SpriteBorderMenu");
            SpriteCombat = content.Load<Texture2D>("Sprites/phases/attaque");
            SpriteDeplacement = content.Load<Texture2D>("Sprites/phases/deplacement");
            SpriteRenforts = content.Load<Texture2D>("Sprites/phases/renforts");
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            // Draw opens and closes its own batch, so no other Begin may be pending on the same
            // SpriteBatch when it is called.
            spriteBatch.Begin();

            switch (ClassEtatPartie.phase)
            {
                case ClassEtatPartie.PHASES.RENFORTS:
                    spriteBatch.Draw(SpriteRenforts, new Rectangle((int)position.X + 5, (int)position.Y + 15, 80, 80), Color.White);
                    break;
                case ClassEtatPartie.PHASES.ATTAQUE:
                    spriteBatch.Draw(SpriteCombat, new Rectangle((int)position.X + 5, (int)position.Y + 15, 80, 80), Color.White);
                    break;
                case ClassEtatPartie.PHASES.MANOEUVRES:
                    spriteBatch.Draw(SpriteDeplacement, new Rectangle((int)position.X + 5, (int)position.Y + 15, 80, 80), Color.White);
                    break;
                // Initial placement reuses the reinforcement icon; phase 4, the finished game,
                // matches no case and draws no icon.
                case ClassEtatPartie.PHASES.PLACEMENT_INITIAL:
                    spriteBatch.Draw(SpriteRenforts, new Rectangle((int)position.X + 5, (int)position.Y + 15, 80, 80), Color.White);
                    break;
            }

            // The sprite is rotated 90 degrees clockwise about its top-left corner, set at the
            // box's right edge, and scaled by half, so its width runs down the screen and its
            // height runs to the left.
            spriteBatch.Draw(SpriteBorder, position + new Vector2(100, 0), null, Color.White, MathHelper.ToRadians(90), new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);


            spriteBatch.End();
        }

    }

}
