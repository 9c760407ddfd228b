/*
 * Shows a die on screen with the face that matches its displayed value. initialiser loads six blue
 * and six red face textures into static lists shared by every instance, and it must run before any
 * instance is built. Each instance picks its texture when it is constructed and again on each
 * change event from its die. Draw then paints that texture at position.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    public class ClassAffichageDe
    {

        //sprites globaux
        static List<Texture2D> spritesDeBleu = new List<Texture2D>();
        static List<Texture2D> spritesDeRouge = new List<Texture2D>();

        
        //sprite courant
        Texture2D currentSprite;

        
        public Vector2 position=new Vector2(0, 0);

        //Constructeur nécessitant la connaissance du dé associé pour se mettre à jour
        public ClassAffichageDe(ClassDe de)
        {
            majSprite(de);
            // Subscribing keeps the sprite in step with the rolling animation, which raises this
            // event from the die's own thread.
            de.valeurApparenteModifiee += new EventHandler(de_valeurApparenteModifiee);
            
        }

        void de_valeurApparenteModifiee(object sender, EventArgs e)
        {
            majSprite((ClassDe)sender);

        }

        /// <summary>
        /// valeurApparente runs from 1 to 6, so subtracting 1 gives list index 0 to 5; for example,
        /// a blue die showing 4 uses the fourth blue face. A colour other than bleu or rouge leaves
        /// currentSprite unchanged.
        /// </summary>
        private void majSprite(ClassDe de)
        {
            
            
            if (de.couleur == "bleu")
            {
                currentSprite = spritesDeBleu[de.valeurApparente - 1];
            }
            if (de.couleur == "rouge")
            {
                currentSprite = spritesDeRouge[de.valeurApparente - 1];
            }

        }


        public static void initialiser(ContentManager content)
        {
            
            for (int i = 1; i <= 6; i++)
            {
                Texture2D spriteProp;
                spriteProp = content.Load<Texture2D>("Sprites/Des/DeBleu" + i);
                spritesDeBleu.Add(spriteProp);
                spriteProp = content.Load<Texture2D>("Sprites/Des/DeRouge" + i);
                spritesDeRouge.Add(spriteProp);
             }
            

        }

        //fonction d'affichage
        internal virtual void Draw(SpriteBatch spriteBatch)
        {

            spriteBatch.Begin();

            //affichage du sprite au point associé
            spriteBatch.Draw(currentSprite, position, Color.White);

            spriteBatch.End();
        }

    }
}
