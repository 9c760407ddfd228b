/*
 * Shows the dice of an attack and offers a way back to choosing the attacker. Each frame it places
 * the shared die displays from ClassDonneesGlobales.des at fixed offsets from the zone's position:
 * red dice for ClassPhaseAttaque.NbAttaquants and blue dice for NbDefenseurs. The one button
 * signals the first blue die's finRoulement and then makes zoneSelectionAttaquant the contextual
 * zone.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneLancementDes : ClassZoneContextuelle
    { 
        /// <summary>
        /// Red dice are 50 apart on the top row at x 240, 290, 340; blue ones at 265 and 315 sit
        /// halfway between neighbouring reds, 35 lower.
        /// </summary>
        private static Vector2 decalageDeRouge1 = new Vector2(240,10);
        private static Vector2 decalageDeRouge2 = new Vector2(290,10);
        private static Vector2 decalageDeRouge3 = new Vector2(340,10);

        private static Vector2 decalageDeBleu1 = new Vector2(265,45);
        private static Vector2 decalageDeBleu2 = new Vector2(315,45);

        /// <summary>
        /// Read on every access, so the drawn dice follow the attack phase without storing a copy.
        /// </summary>
        private int nb_rouge { get { return ClassPhaseAttaque.NbAttaquants; } }
        private int nb_bleu { get { return ClassPhaseAttaque.NbDefenseurs; } }

        private ClassBouton retourSelectionAttaquant;
        private static Texture2D spriteRetourSelectionAttaquant;

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            spriteBatch.Begin();
            spriteBatch.End();
            // The first red and first blue die are always drawn; the second red when nb_rouge is
            // at least 2, the third only when it is exactly 3, and the second blue only when
            // nb_bleu is exactly 2.
            ClassDonneesGlobales.des.affichageDeRouge1.position = Vector2.Add(position, decalageDeRouge1);
            ClassDonneesGlobales.des.affichageDeRouge1.Draw(spriteBatch);
            if (nb_rouge >= 2)
            {
                ClassDonneesGlobales.des.affichageDeRouge2.position = Vector2.Add(position, decalageDeRouge2);
                ClassDonneesGlobales.des.affichageDeRouge2.Draw(spriteBatch);
            }
            if (nb_rouge == 3)
            {
                ClassDonneesGlobales.des.affichageDeRouge3.position = Vector2.Add(position, decalageDeRouge3);
                ClassDonneesGlobales.des.affichageDeRouge3.Draw(spriteBatch);
            }
            ClassDonneesGlobales.des.affichageDeBleu1.position = Vector2.Add(position, decalageDeBleu1);
            ClassDonneesGlobales.des.affichageDeBleu1.Draw(spriteBatch);
            if (nb_bleu == 2)
            {
                ClassDonneesGlobales.des.affichageDeBleu2.position = Vector2.Add(position, decalageDeBleu2);
                ClassDonneesGlobales.des.affichageDeBleu2.Draw(spriteBatch);
            }
        }

        internal override void initialiser(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            base.initialiser(content);
           spriteRetourSelectionAttaquant = content.Load<Texture2D>("Sprites/SpriteTerminerAttaquer");
            
           retourSelectionAttaquant = new ClassBouton(spriteRetourSelectionAttaquant);
           retourSelectionAttaquant.position = new Vector2(430, 60);
           retourSelectionAttaquant.height = 22;
           retourSelectionAttaquant.width = 161;
           retourSelectionAttaquant.Clicked += new EventHandler(retourSelectionAttaquant_Clicked);

           AddBouton(retourSelectionAttaquant);

        }


        private void retourSelectionAttaquant_Clicked(object sender, EventArgs e)
        {
            retourselectionattaquant();
        }

        /// <summary>
        /// Public, so the same return can be triggered outside the button click; the die is
        /// signalled before the contextual zone is switched.
        /// </summary>
        public void retourselectionattaquant()
        {
            
            ClassDonneesGlobales.des.deBleu1.finRoulement.Set();
            ClassDonneesGlobales.zoneContextuelle = ClassDonneesGlobales.zoneSelectionAttaquant;

        }
    }

}
