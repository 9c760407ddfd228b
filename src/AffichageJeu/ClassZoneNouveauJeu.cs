using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    /// <summary>
    /// Popup for setting up a new game: up to eight player rows, a plus button to add a player, and
    /// a validate button that starts the game.
    /// </summary>
    public class ClassZoneNouveauJeu : ClassZone
    {
        static Texture2D SpriteNouveauJeu;
        static Texture2D SpriteValider;
        static Texture2D SpriteFermer;
        static Texture2D SpritePlus;
        public bool Visible; //pour cacher le quand il le faut
        ClassBouton Valider;
        ClassBouton Fermer;
        public ClassBouton BoutonAjouterJoueur;//bouton ajouter un joueur
        public List<ClassNouveauJeuLigne> lignesNouveauJeu;
        
        public ClassZoneNouveauJeu()
        {
            position = new Vector2(150, 110);
            height = 300;
            width = 500;
            backcolor = Color.Transparent;
            Visible = false;
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            if (Visible)
            {
                spriteBatch.Begin();
                spriteBatch.Draw(SpriteNouveauJeu, position, Color.White);

                //pour afficher Nom en plus
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Nom du joueur", new Vector2((position.X) + 95, position.Y + 25), Color.Black);
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Type", new Vector2((position.X) + 337, position.Y + 25), Color.Black);
                spriteBatch.End();

                foreach (ClassNouveauJeuLigne ligne in lignesNouveauJeu)//pour afficher chaque ligne
                {
                    ligne.Draw(spriteBatch);
                }
                base.Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Shows one row per existing player and hides the others, since a load or a knock-out
        /// changes the list; assumes there are at most eight players, since only eight rows exist.
        /// </summary>
        public void DessinerJoueurs()//fonction qui fait apparaitre la nouvelle ligne avec un joueur de plus
        {
            for (int i = 0; i <= 7; i++)
            {
                lignesNouveauJeu[i].Visible = i < ClassJoueur.listeJoueurs.Count();
            }
            BoutonAjouterJoueur.Visible = ClassJoueur.listeJoueurs.Count() < 8;
        }        

        internal override void initialiser(ContentManager content)//permet de charger les photos dans les differentes variables
        {
            SpriteNouveauJeu = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteNouveauJeu");
            SpriteValider = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpriteValider");
            SpriteFermer = content.Load<Texture2D>("Sprites/PopupMenu/SpriteFermer");
            SpritePlus = content.Load<Texture2D>("Sprites/PopupMenu/NouveauJeu/SpritePlus");


            Fermer = new ClassBouton(SpriteFermer);//initialisation du bouton fermeture
            Fermer.position = new Vector2(484, 2);
            Fermer.width = 13;
            Fermer.height = 15;            
            AddBouton(Fermer);
            Fermer.Clicked += new EventHandler(Fermer_Clicked);

            Valider = new ClassBouton(SpriteValider);//initialisation du bouton valider
            Valider.position = new Vector2(30 - 5, 250);
            Valider.height = 28;
            Valider.width = 80;
            AddBouton(Valider);
            Valider.Clicked += new EventHandler(Valider_Clicked);

            BoutonAjouterJoueur = new ClassBouton(SpritePlus);//bouton pour ajouter un joueur            
            BoutonAjouterJoueur.position = new Vector2(440, 26);
            BoutonAjouterJoueur.height = 19;
            BoutonAjouterJoueur.width = 20;
            AddBouton(BoutonAjouterJoueur);
            BoutonAjouterJoueur.Clicked += new EventHandler(JoueurAjouter_Clicked);

            lignesNouveauJeu = new List<ClassNouveauJeuLigne>();//initalisation des lignes de creation d'un nouveau joueur
            // Eight rows, indices 0 to 7, each shifted 22 pixels down; this matches the 22-pixel
            // shift used in clicXY and the limit of 8 players.
            for (int i = 0; i <= 7; i++)
            {
                ClassNouveauJeuLigne LigneNouveauJeu = new ClassNouveauJeuLigne(i);
                LigneNouveauJeu.position = new Vector2(position.X, position.Y + i * 22);
                LigneNouveauJeu.initialiser(content);
                lignesNouveauJeu.Add(LigneNouveauJeu);
            }
        }

        void Fermer_Clicked(object sender, EventArgs e)
        {
            ClassDonneesGlobales.zoneNouveauJeu.Visible = false; //rend la feuille non visible
        }

        /// <summary>
        /// A game can only start with at least two players; otherwise a message is shown and the
        /// popup stays open.
        /// </summary>
        private void Valider_Clicked(object sender, EventArgs e)
        {  
            if (ClassJoueur.listeJoueurs.Count >= 2)//si il ya au moins 2 joueur            
            {
                ClassEtatPartie.demarrerPartie();
                ClassDonneesGlobales.zoneNouveauJeu.Visible = false; //rend la feuille non visible
            }
            else
            {
                ClassDonneesGlobales.zoneOverlayMessage.PopText("Il faut au moins 2 joueurs");
            }
        }

        private void JoueurAjouter_Clicked(object sender, EventArgs e)//si le bouton Avec le "+" est Cliqué
        {
            if (ClassJoueur.listeJoueurs.Count < 8)//si il ya moins de 8 joueur
            {
                // The count is read after the new player is added to the player list, so the row
                // index is count minus one, for example the third player shows row 2.
                ClassJoueur.listeJoueurs.Add(new ClassJoueur());
                ClassDonneesGlobales.zoneNouveauJeu.lignesNouveauJeu[ClassJoueur.listeJoueurs.Count - 1].Visible = true;//rend la ligne avec un joueur en plus visible
            }
            // Checked after adding so the plus button disappears as soon as the eighth player is
            // created.
            if (ClassJoueur.listeJoueurs.Count == 8)
            {
                BoutonAjouterJoueur.Visible = false;//rends le menu invisible si il ya 8 joueurs
            }
        }

        /// <summary>
        /// Only rows of existing players receive clicks, and y is shifted back by the row offset so
        /// each row can test its controls at row-local coordinates.
        /// </summary>
        internal override void clicXY(int x, int y)
        {
            foreach (ClassNouveauJeuLigne ligne in lignesNouveauJeu)
            {
                if (ligne.index < ClassJoueur.listeJoueurs.Count)
                    ligne.clicXY(x, y - ligne.index * 22);
            }

            base.clicXY(x, y);
        }       
    }
}
