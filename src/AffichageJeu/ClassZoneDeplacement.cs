/*
 * Draws the troop-movement panel and turns its button clicks into ClassPhaseDeplacement calls.
 * Each frame it shows the source and destination sub-territory names from ClassEtatPartie's two
 * selections, or "Aucun" when a selection is null. The number of units to move appears only once a
 * destination is chosen. The panel keeps no count of its own: the plus, minus and confirm buttons
 * call augmenter, diminuer and deplacer, and Draw reads the count back through
 * getUniteesADeplacer. initialiser must run before Draw or any click, since it loads the textures
 * and creates the buttons.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;
using TalroVia.DonneesPlateau;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneDeplacement : ClassZoneContextuelle
    {
        private Texture2D spritePlus;
        private Texture2D spriteMoins;
        private Texture2D spriteValider;
        /// <summary>
        /// spriteVide and boutonVide have no click handler; the blank button sits between minus and
        /// plus, and Draw writes the unit count over it.
        /// </summary>
        private Texture2D spriteVide;

        private ClassBouton boutonPlus;
        private ClassBouton boutonMoins;
        private ClassBouton boutonValider;
        private ClassBouton boutonVide;

        internal override void Draw(SpriteBatch spriteBatch)
        {
            // The base drawing comes first, so the text drawn afterwards lands on top of it.
            base.Draw(spriteBatch);

            // This Begin must be matched by the End at the bottom before any other batch begins,
            // since SpriteBatch refuses a second Begin.
            spriteBatch.Begin();

            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Pays Source : ", new Vector2(position.X + 300, position.Y + 6), Color.Red);
            if (ClassEtatPartie.sousTerritoireSelectionne != null)
            {
                // The name is encoded with code page 1251 and then decoded as ASCII, so the drawn
                // string holds only ASCII characters; any byte above 127 decodes as '?'.
                String nomSource = Encoding.ASCII.GetString(Encoding.GetEncoding(1251).GetBytes(ClassEtatPartie.sousTerritoireSelectionne.Nom));
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, nomSource, new Vector2(position.X + 340, position.Y + 24), Color.Red);
            }
            else
            {
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Aucun", new Vector2(position.X + 340, position.Y + 24), Color.Red);

            }

            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Pays de destination : ", new Vector2(position.X + 300, position.Y + 42), Color.Red);
            if (ClassEtatPartie.sousTerritoireSelectionneBis != null)
            {
                
                String nomDestination = Encoding.ASCII.GetString(Encoding.GetEncoding(1251).GetBytes(ClassEtatPartie.sousTerritoireSelectionneBis.Nom));
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, nomDestination, new Vector2(position.X + 340, position.Y + 60), Color.Red);
                // Drawn at offset (58, 56), inside the blank button that spans 45 to 85
                // horizontally, so the count sits between the minus and plus buttons.
                String uniteesADeplacer = ClassPhaseDeplacement.getUniteesADeplacer().ToString();
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, uniteesADeplacer, new Vector2(position.X + 58, position.Y + 56), Color.Red);
            }
            else
            {
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Aucun", new Vector2(position.X + 340, position.Y + 60), Color.Red);
            }
            spriteBatch.End();
        }

        internal override void initialiser(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            base.initialiser(content);
            spritePlus = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpritePlus");
            spriteMoins = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteMoins");
            spriteValider = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteValider");
            spriteVide = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteVide");

            boutonPlus = new ClassBouton(spritePlus);
            // Row at y 55, all 28 high, left to right: minus 13–42, blank 45–85, plus 88–117,
            // confirm 123–203; the ranges do not overlap.
            boutonPlus.position = new Vector2(88, 55);
            boutonPlus.height = 28;
            boutonPlus.width = 29;
            boutonPlus.Clicked += new EventHandler(boutonPlus_Clicked);
            AddBouton(boutonPlus);

            boutonMoins = new ClassBouton(spriteMoins);
            boutonMoins.position = new Vector2(13, 55);
            boutonMoins.height = 28;
            boutonMoins.width = 29;
            boutonMoins.Clicked += new EventHandler(boutonMoins_Clicked);
            AddBouton(boutonMoins);

            boutonValider = new ClassBouton(spriteValider);
            boutonValider.position = new Vector2(123, 55);
            boutonValider.height = 28;
            boutonValider.width = 80;
            boutonValider.Clicked += new EventHandler(boutonValider_Clicked);
            AddBouton(boutonValider);

            boutonVide = new ClassBouton(spriteVide);
            boutonVide.position = new Vector2(45, 55);
            boutonVide.height = 28;
            boutonVide.width = 40;
            AddBouton(boutonVide);
        }

        private void boutonMoins_Clicked(object sender, EventArgs e)
        {
            ClassPhaseDeplacement.diminuer();
        }

        private void boutonPlus_Clicked(object sender, EventArgs e)
        {
            ClassPhaseDeplacement.augmenter();            
        }

        private void boutonValider_Clicked(object sender, EventArgs e)
        {
            ClassPhaseDeplacement.deplacer();            
        }

        /// <summary>
        /// Adds nothing to the base click handling.
        /// </summary>
        internal override void clicXY(int x, int y)
        {
            base.clicXY(x, y);
        }
    }
}
