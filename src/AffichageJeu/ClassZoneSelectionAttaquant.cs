/*
 * Panel for the attack phase, where the player picks one to three attacking soldiers and launches
 * the attack. initialiser builds three radio-like count buttons and one launch button and adds
 * them to the zone. The selected count is not stored separately; it is read back from whichever
 * count button is active. Launching copies that count into ClassPhaseAttaque and starts the
 * attack, while Draw shows the names of the selected attacking and defending countries.
 * initialiser must run before nbSoldatsDefaut or any click, because the buttons are created there.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;
using Microsoft.Xna.Framework;
using TalroVia.DonneesPlateau;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneSelectionAttaquant : ClassZoneContextuelle
    {
        //boutons d'action
        static Texture2D spriteLancerAttaque;
        ClassBouton boutonLancerAttaque;

        //boutons de choix du nb d'attaquants
        ClassBouton bouton1soldat;
        static Texture2D sprite1soldat, sprite1soldatActif;

        ClassBouton bouton2soldat;
        static Texture2D sprite2soldat, sprite2soldatActif;

        ClassBouton bouton3soldat;
        static Texture2D sprite3soldat, sprite3soldatActif;

        /// <summary>
        /// Makes the one-soldier button the only active one; this is needed because all the buttons
        /// start inactive.
        /// </summary>
        public void nbSoldatsDefaut()
        {
            nbAttaquantsSelectionne = 1;
        }

        /// <summary>
        /// The button states are the only storage. The getter checks 1, then 2, then 3, so if
        /// several were active the lowest wins; with none active it logs a warning and falls back
        /// to 1. The setter activates exactly the matching button and clears the other two. Any
        /// value outside 1 to 3 only logs a message and leaves the buttons as they were.
        /// </summary>
        int nbAttaquantsSelectionne
        {
            get
            {
                if (bouton1soldat.active)
                    return 1;
                else
                    if (bouton2soldat.active)
                        return 2;
                    else
                        if (bouton3soldat.active)
                            return 3;
                        else
                        {
                            Console.WriteLine("/!\\ : Etat des boutons  incohérent !!");
                            return 1;
                        }
            }
            set
            {
                switch (value)
                {
                    case 1:
                        bouton1soldat.active = true;
                        bouton2soldat.active = false;
                        bouton3soldat.active = false;
                        break;
                    case 2:
                        bouton1soldat.active = false;
                        bouton2soldat.active = true;
                        bouton3soldat.active = false;
                        break;
                    case 3:
                        bouton1soldat.active = false;
                        bouton2soldat.active = false;
                        bouton3soldat.active = true;
                        break;
                    default:
                        Console.WriteLine("Nbre d'attaquants invalide");
                        break;
                }
            }
        }

        /// <summary>
        /// Labels sit at x+100 and the country names at x+260, on rows y+6 and y+26. A missing
        /// selection is shown as Aucun.
        /// </summary>
        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            spriteBatch.Begin();
            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Pays Attaquant : ", new Vector2(position.X + 100, position.Y + 6), Color.Red);
            if (ClassEtatPartie.sousTerritoireSelectionne != null)
            {
                // The name is encoded with code page 1251 and those bytes are decoded as ASCII, so
                // any byte above 127 is drawn as a question mark.
                string nomPays = System.Text.Encoding.ASCII.GetString(System.Text.Encoding.GetEncoding(1251).GetBytes(ClassEtatPartie.sousTerritoireSelectionne.Nom));
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, nomPays, new Vector2(position.X + 260, position.Y + 6), Color.Red);
            }
            else
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Aucun", new Vector2(position.X + 260, position.Y + 6), Color.Red);
            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Pays Defenseur : ", new Vector2(position.X + 100, position.Y + 26), Color.Red);
            if (ClassEtatPartie.sousTerritoireSelectionneBis != null)
            {
                string nomPays = System.Text.Encoding.ASCII.GetString(System.Text.Encoding.GetEncoding(1251).GetBytes(ClassEtatPartie.sousTerritoireSelectionneBis.Nom));
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, nomPays, new Vector2(position.X + 260, position.Y + 26), Color.Red);
            }
            else
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Aucun", new Vector2(position.X + 260, position.Y + 26), Color.Red);
            spriteBatch.End();
        }

        /// <summary>
        /// Calls the base first so the border texture is loaded. Each count button takes its active
        /// texture as the first argument; the three buttons are 82 by 22 and stacked 26 pixels
        /// apart at y 10, 36 and 62.
        /// </summary>
        internal override void initialiser(ContentManager content)
        {
            base.initialiser(content);
            //bouton d'action
            spriteLancerAttaque = content.Load<Texture2D>("Sprites/SpriteAttaquer");
            boutonLancerAttaque = new ClassBouton(spriteLancerAttaque);
            boutonLancerAttaque.position = new Vector2(260, 50);
            boutonLancerAttaque.width = 129;
            boutonLancerAttaque.height = 33;
            boutonLancerAttaque.Clicked += new EventHandler(boutonLancerAttaque_Clicked);
            AddBouton(boutonLancerAttaque);

            //boutons pour le choix du nb d'attaquants
            sprite1soldat = content.Load<Texture2D>("Sprites/1soldat");
            sprite1soldatActif = content.Load<Texture2D>("Sprites/1soldat-actif");
            bouton1soldat = new ClassBouton(sprite1soldatActif, sprite1soldat);
            bouton1soldat.position = new Vector2(10, 10);
            bouton1soldat.width = 82;
            bouton1soldat.height = 22;
            bouton1soldat.Clicked += new EventHandler(bouton1soldat_Clicked);
            AddBouton(bouton1soldat);

            sprite2soldat = content.Load<Texture2D>("Sprites/2soldat");
            sprite2soldatActif = content.Load<Texture2D>("Sprites/2soldat-actif");
            bouton2soldat = new ClassBouton(sprite2soldatActif, sprite2soldat);
            bouton2soldat.position = new Vector2(10, 36);
            bouton2soldat.width = 82;
            bouton2soldat.height = 22;
            bouton2soldat.Clicked += new EventHandler(bouton2soldat_Clicked);
            AddBouton(bouton2soldat);

            sprite3soldat = content.Load<Texture2D>("Sprites/3soldat");
            sprite3soldatActif = content.Load<Texture2D>("Sprites/3soldat-actif");
            bouton3soldat = new ClassBouton(sprite3soldatActif, sprite3soldat);
            bouton3soldat.position = new Vector2(10, 62);
            bouton3soldat.width = 82;
            bouton3soldat.height = 22;
            bouton3soldat.Clicked += new EventHandler(bouton3soldat_Clicked);
            AddBouton(bouton3soldat);
        }

        /// <summary>
        /// By the time this runs, the click has already toggled this button. Setting the count
        /// re-activates it and clears the others, so clicking an already active button keeps it
        /// active. For example, with 2 selected, clicking the three-soldier button toggles it on,
        /// then the setter turns 1 and 2 off, leaving 3.
        /// </summary>
        private void bouton3soldat_Clicked(object sender, EventArgs e)
        {
            nbAttaquantsSelectionne = 3;
        }

        private void bouton2soldat_Clicked(object sender, EventArgs e)
        {
            nbAttaquantsSelectionne = 2;
        }

        private void bouton1soldat_Clicked(object sender, EventArgs e)
        {
            nbAttaquantsSelectionne = 1;
        }
        /// <summary>
        /// Copies the current selection into ClassPhaseAttaque.NbAttaquants right before calling
        /// attaque(), so the value set is the one showing when the button was clicked.
        /// </summary>
        void boutonLancerAttaque_Clicked(object sender, EventArgs e)
        {
            ClassPhaseAttaque.NbAttaquants = nbAttaquantsSelectionne;
            ClassPhaseAttaque.attaque();
        }

        /// <summary>
        /// Only forwards to the base, so clicks are still ignored during a non-human player's turn.
        /// </summary>
        internal override void clicXY(int x, int y)
        {
            base.clicXY(x, y);
        }
    }
}
