/*
 * Draws the top banner with the current objective: a background sprite at position, then either
 * the current player's mission text or a fixed world-conquest text. initialiser must run before
 * Draw to load the shared sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneMission : ClassZone
    {
        static Texture2D backgroundSprite;

        public ClassZoneMission()
        {
            // A negative y puts the banner's top 15 pixels above the window edge.
            position = new Vector2(100, -15);//position sur la fenetre de jeu
            height = 50;//hauteur
            width = 600;//largeur
            backcolor = Color.Transparent;
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            spriteBatch.Begin();            
            spriteBatch.Draw(backgroundSprite, position, Color.White);
            // The text sits 15 pixels below the banner's top, which is y 0 with position y at -15.
            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, stringMission, new Vector2(position.X + txtDecal , position.Y + 15), Color.Black);
            spriteBatch.End();
        }

        internal override void initialiser(ContentManager content)
        {
            backgroundSprite = content.Load<Texture2D>("Sprites/SpriteZoneTop");
            
        }

        /// <summary>
        /// In mission mode the current player needs a mission, otherwise drawing fails; with no
        /// current player the world-conquest text is shown.
        /// </summary>
        string stringMission
        {
            get
            {
                if (ClassEtatPartie.modeMissions && ClassEtatPartie.joueurCourant() != null)
                    return ClassEtatPartie.joueurCourant().mission.stringObjectif();
                else
                    return "Conquete du Monde";
            }
        }

        /// <summary>
        /// Uses the same test as stringMission, so each text gets its own horizontal shift: the
        /// fixed text starts at x 100 + 190 = 290, a mission at 160.
        /// </summary>
        int txtDecal
        {
            get
            {
                if (ClassEtatPartie.modeMissions && ClassEtatPartie.joueurCourant() != null)
                    return 60;
                else
                    return 190;
            }
        }

    }
}
