/*
 * Provides the in-game popup menu: a 200×333 panel with buttons for new game, options, save, load,
 * sound and close. Draw does nothing unless Visible is true; then it draws the panel texture
 * before calling base.Draw. The textures are static, so all instances share those from the latest
 * initialiser call, and Draw needs initialiser to have run first. ClassGestionSouris sends clicks
 * to ClassDonneesGlobales.zonePopupMenu only while its Visible is true, with the position made
 * relative to its top-left corner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TalroVia;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    public class ClassZonePopupMenu : ClassZone
    {
        /// <summary>
        /// Read by Draw. Every handler except sound and options clears it.
        /// </summary>
        public bool Visible;
        static Texture2D SpritePopupMenu;
        static Texture2D SpriteNouveauJeu;
        static Texture2D SpriteOption;
        static Texture2D Spritefermer;
        static Texture2D soundOn;
        static Texture2D soundOff;
        static Texture2D SpriteSauvegarder;
        static Texture2D SpriteCharger;

        ClassBouton nouveaujeu;
        ClassBouton option;
        ClassBouton son;
        ClassBouton fermerpopup;

        ClassBouton sauvegarder;
        ClassBouton charger;


        public ClassZonePopupMenu()
        {
            // contenu de la zone
            position = new Vector2(300, 100);
            // The size fits the button layout. The close button at x 186 with width 13 ends at
            // 199, inside the 200-wide panel. The sound button at y 280 with height 30 ends at 310
            // of 333.
            height = 333;
            width = 200;
            backcolor = Color.Transparent;
            Visible = false;
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            if (Visible)
            {
                // dessin de la zone 
                spriteBatch.Begin();
                // The panel is drawn in its own batch before base.Draw runs, so anything drawn
                // there lands over it.
                spriteBatch.Draw(SpritePopupMenu,position , null, Color.White);
                spriteBatch.End();

                //dessin des boutons
                base.Draw(spriteBatch);
            }
        }

        internal override void initialiser(ContentManager content)
        {
            SpriteCharger= content.Load<Texture2D>("Sprites/PopupMenu/SpriteCharger");

            SpriteSauvegarder = content.Load<Texture2D>("Sprites/PopupMenu/SpriteSauvegarder");
            
            SpritePopupMenu = content.Load<Texture2D>("Sprites/PopupMenu/SpritePopupMenu");

            SpriteNouveauJeu = content.Load<Texture2D>("Sprites/PopupMenu/SpriteNouveauJeu");

            SpriteOption = content.Load<Texture2D>("Sprites/PopupMenu/SpriteOption");

            Spritefermer = content.Load<Texture2D>("Sprites/PopupMenu/Spritefermer");

            soundOn = content.Load<Texture2D>("Sprites/PopupMenu/sound");

            soundOff = content.Load<Texture2D>("Sprites/PopupMenu/sound_muted");

            // creation des boutons
            nouveaujeu = new ClassBouton(SpriteNouveauJeu);
            // The menu entries stack at x 23 every 30 px: new game at 25, options at 55, save at
            // 85 and load at 115.
            nouveaujeu.position = new Vector2(23, 25);
            nouveaujeu.height = 22;
            nouveaujeu.width = 153;
            this.AddBouton(nouveaujeu);
            nouveaujeu.Clicked += nouveaujeu_Clicked;

            option = new ClassBouton(SpriteOption);
            option.position = new Vector2(23, 55);
            option.height = 22;
            option.width = 153;
            this.AddBouton(option);
            option.Clicked += option_Clicked;

            // Built with both sound textures, soundOff first. son_Clicked sets son.active to true
            // when music is switched on and to false when it is muted.
            son = new ClassBouton(soundOff, soundOn);
            son.position = new Vector2(23, 280);
            son.width = 30;
            son.height = 30;
            this.AddBouton(son);
            son.Clicked += son_Clicked;

            fermerpopup = new ClassBouton(Spritefermer);
            fermerpopup.position = new Vector2(186, 2);
            fermerpopup.width = 13;
            fermerpopup.height = 15;
            this.AddBouton(fermerpopup);
            fermerpopup.Clicked += fermerpopup_Clicked;

            charger = new ClassBouton(SpriteCharger);
            charger.width = 148;
            charger.height = 22;
            charger.position = new Vector2(23, 115);
            this.AddBouton(charger);
            charger.Clicked += charger_Clicked;

            sauvegarder = new ClassBouton(SpriteSauvegarder);
            sauvegarder.width = 150;
            sauvegarder.height = 22;
            sauvegarder.position = new Vector2(23, 85);
            this.AddBouton(sauvegarder);
            sauvegarder.Clicked += sauvegarder_Clicked;
        }

        private void charger_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur le bouton charger");
            // The menu is hidden before the saved game is loaded. sauvegarder_Clicked follows the
            // same order before saving.
            Visible = false;
            ClassGestionSauvegardes.chargerPartie();
        }

        private void sauvegarder_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur le bouton sauvegarder");
            Visible = false;
            ClassGestionSauvegardes.sauvegarderPartie();
        }

        void son_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur le bouton son");

            // The volume itself serves as the toggle state. Exactly 0 means muted, so a click
            // restores 100, and any other value, even one other than 100, mutes.
            if (ClassSon.BackMusicVolume == 0)
            {
                son.active = true;
                ClassSon.BackMusicVolume = 100f;
            }
            else
            {
                son.active = false;
                ClassSon.BackMusicVolume = 0;
            }
        }
		
        void option_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur passer le bouton option");
        }
		
		
        /// <summary>
        /// Hands over from the menu to the new-game zone. Both popup Visible flags are cleared,
        /// zoneNouveauJeu is shown, and then DessinerJoueurs is called on it.
        /// </summary>
        void nouveaujeu_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur passer le bouton nouveaujeu");
            Visible = false;
            ClassDonneesGlobales.zoneNouveauJeu.Visible = true;
            ClassDonneesGlobales.zonePopupMenu.Visible = false;
            ClassDonneesGlobales.zoneNouveauJeu.DessinerJoueurs();
        }
		
        void fermerpopup_Clicked(object sender, EventArgs e)
        {
            Console.WriteLine("Clic sur passer fermer le menu PopUp");
            Visible = false;
        }

    }

}
