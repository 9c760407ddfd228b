/*
 * Bottom-right control panel with a phase-advance button, a menu toggle and a picture of the
 * game's state. Clicking next ends the current phase only while a game runs and the current player
 * is absent or human. Clicking menu flips the popup menu's visibility. While a game runs, Draw
 * lays one coloured strip per owned territory for each player in listeJoueurs order, then a marker
 * tinted with the current player's colour. The static textures are loaded in initialiser, which
 * must run before Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;
using TalroVia.AffichageJeu;
using TalroVia.DonneesPlateau;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneMenu:ClassZone
    {
        private static Texture2D SpritePhaseSuivante;
        private static Texture2D SpriteMenu;
        private static Texture2D SpriteMenuActif;
        private static Texture2D SpriteMenuInactif;
        private static Texture2D SpriteBackgroundJoueurCourant;
        private static Texture2D SpriteJoueurCourant;
        private static Texture2D SpriteBarre;
        private static Texture2D SpriteBackgroundBarre;
        private static Texture2D SpriteBorder;
        private ClassBouton next;
        private ClassBouton menu;

        public ClassZoneMenu()
        {
            // At (700, 500) with a 100 by 100 size, the zone reaches exactly the bottom-right
            // corner of the 800 by 600 back buffer.
            position = new Vector2(700, 500);
            height = 100;
            width = 100;
            backcolor = Color.BurlyWood;
        }

        private void next_Clicked(object sender, EventArgs e)
        {
            // A player whose estHumain is false cannot have the phase ended from this button; with
            // no current player the click is still accepted.
            if (ClassEtatPartie.joueurCourant()==null || ClassEtatPartie.joueurCourant().estHumain)
            {
                if (ClassEtatPartie.partieEnCours)
                {
                    Console.WriteLine("Clic sur passer la phase");
                    ClassEtatPartie.terminerPhase();
                }
            }
        }

        private void menu_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur menu");
            // A plain toggle: each click flips Visible.
            if (ClassDonneesGlobales.zonePopupMenu.Visible)
            {
                ClassDonneesGlobales.zonePopupMenu.Visible = false;
            }
            else
            {
                ClassDonneesGlobales.zonePopupMenu.Visible = true;
            }
        }


        internal override void initialiser(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            SpritePhaseSuivante = content.Load<Texture2D>("Sprites/phaseSuivante");
            SpriteMenuActif = content.Load<Texture2D>("Sprites/menu-2-actif");            
            SpriteMenuInactif = content.Load<Texture2D>("Sprites/menu-2");
            SpriteMenu = SpriteMenuInactif;
            SpriteBorder = content.Load<Texture2D>("Sprites/SpriteBorderMenu");
            SpriteBackgroundJoueurCourant = content.Load<Texture2D>("Sprites/SpriteFondjoueurcourant");
            SpriteJoueurCourant = content.Load<Texture2D>("Sprites/Spritejoueurcourant");
            SpriteBarre = content.Load<Texture2D>("Sprites/barre");
            SpriteBackgroundBarre = content.Load<Texture2D>("Sprites/Spritebouttonvide");

            next = new ClassBouton(SpritePhaseSuivante);
            next.position = new Vector2(50, 38);
            next.height = 35;
            next.width = 50;
            AddBouton(next);
            next.Clicked += new EventHandler(next_Clicked);

            menu = new ClassBouton(SpriteMenuInactif);
            menu.position = new Vector2(18, 12);
            menu.height = 22;
            menu.width = 69;
            AddBouton(menu);
            menu.Clicked += new EventHandler(menu_Clicked);
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            spriteBatch.Begin();
            // Origin zero and scale 0.5, so the border texture is drawn at half size from the
            // zone's top-left corner.
            spriteBatch.Draw(SpriteBorder, position, null, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            // i runs across all players, so the strips are contiguous: a player with 3 territories
            // gets x offsets 11, 13, 15 and the next one with 2 gets 17, 19.
            int i = 0;
            
            if (ClassEtatPartie.partieEnCours)
            {
                spriteBatch.Draw(SpriteBackgroundBarre, new Vector2(position.X + 8, position.Y + 75), Color.Gray);
                
                foreach (ClassJoueur j in ClassJoueur.listeJoueurs)
                {
                    for (int k = 0; k < j.nbTerritoires; k++)
                    {
                        spriteBatch.Draw(SpriteBarre, new Vector2(position.X + 11 + i * 2, position.Y + 78), j.cCouleur);
                        i++;
                    }
                }
                spriteBatch.Draw(SpriteBackgroundJoueurCourant, new Vector2(position.X + 10, position.Y + 42), Color.White);
                // The marker background is drawn even without a current player; only the tinted
                // marker needs one.
                if (ClassEtatPartie.joueurCourant() != null)
                {
                    spriteBatch.Draw(SpriteJoueurCourant, new Vector2(position.X + 10, position.Y + 42), ClassEtatPartie.joueurCourant().cCouleur);
                }
            }
           
            spriteBatch.End();
        }
    }
}
