/*
 * Draws one row of the new-game panel for the player at position index in
 * ClassJoueur.listeJoueurs: the name in the player's colour, a two-sprite human/machine button,
 * and a minus button that removes the player. initialiser loads the sprites and builds both
 * buttons, and it must run before Draw, which writes to the type button. The row keeps only an
 * index, not the player. When a removal shifts the list, the same row starts showing the next
 * player, so Draw reads the name, colour and flag again every frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;
using TalroVia.DonneesPlateau;

namespace TalroVia.AffichageJeu
{
    public class ClassNouveauJeuLigne : ClassZone
    {
        public bool Visible;

        /// <summary>
        /// Static, so all rows share these textures, and each row's initialiser loads them again.
        /// </summary>
        private static Texture2D SpriteMoins;
        private static Texture2D SpriteJoueurHumain;
        private static Texture2D SpriteJoueurMachine;

        private ClassBouton Moins;

        /// <summary>
        /// Fixed for the row's lifetime. The player it points at changes when an earlier player is
        /// removed.
        /// </summary>
        public int index;

        private ClassBouton Type;

        public ClassNouveauJeuLigne(int i) {
            backcolor = Color.Transparent;
            index = i;
            this.Visible = false;
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            if (Visible)
            {
                spriteBatch.Begin();
                // A visible row needs listeJoueurs to hold more than index entries, or the list
                // indexer throws.
                string Nom = ClassJoueur.listeJoueurs[index].Nom;
                if (Nom != null)
                    spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, Nom, new Vector2(position.X+30, position.Y+58), ClassJoueur.listeJoueurs[index].cCouleur);
                spriteBatch.End();
                // Set again every frame, because after a removal this row may show a different
                // player.
                Type.active = ClassJoueur.listeJoueurs[index].estHumain;
                base.Draw(spriteBatch);
            }
        }

        internal override void initialiser(ContentManager content)
        {
            SpriteMoins = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteMoins");
            SpriteJoueurHumain = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteJoueurHumain");
            SpriteJoueurMachine = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteJoueurMachine");

            Type = new ClassBouton(SpriteJoueurHumain, SpriteJoueurMachine);
            // A row set up before its player exists starts in the human state.
            if (ClassJoueur.listeJoueurs.Count > index)
                if (ClassJoueur.listeJoueurs[index].estHumain)
                    Type.active = true;
                else
                    Type.active = false;
            else
                Type.active = true;
            Type.position = new Vector2(325, 62);
            Type.height = 18;
            Type.width = 70;
            AddBouton(Type);
            Type.Clicked += new EventHandler(Type_Clicked);

            Moins = new ClassBouton(SpriteMoins);
            Moins.position = new Vector2(440, 62);
            Moins.height = 19;
            Moins.width = 20;
            AddBouton(Moins);
            Moins.Clicked += new EventHandler(Moins_Clicked);
        }
        #region Boutons
        /// <summary>
        /// Flips the human flag of the player and the button's visual state together; Draw sets
        /// the button again from the row's player, whose index may have shifted.
        /// </summary>
        void Type_Clicked(object sender, EventArgs e)
        {
            if (ClassJoueur.listeJoueurs[index].estHumain)
            {
                ClassJoueur.listeJoueurs[index].estHumain = false;
                ((ClassBouton)sender).active = false;
            }
            else
            {
                ClassJoueur.listeJoueurs[index].estHumain = true;
                ((ClassBouton)sender).active = true;
            }
        }

        void Moins_Clicked(object sender, EventArgs e)
        {
            // Two players are always kept; with exactly two, the click does nothing.
            if (ClassJoueur.listeJoueurs.Count > 2)
            {
                // The list loses one entry, so the row at the old last index is hidden. For
                // example, with four players, clicking row 1 hides row 3 and removes player 1, and
                // rows 1 and 2 then show the former players 2 and 3.
                ClassDonneesGlobales.zoneNouveauJeu.lignesNouveauJeu[ClassJoueur.listeJoueurs.Count - 1].Visible = false;
                ClassJoueur.listeJoueurs.RemoveAt(index);
                // A removal frees a slot, so the add button is shown again.
                ClassDonneesGlobales.zoneNouveauJeu.BoutonAjouterJoueur.Visible = true;
            }
        }
        #endregion

    }
}
