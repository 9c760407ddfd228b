/*
 * Shows the reinforcement-placement panel. Four image buttons hand 1, 5, 10 or all remaining
 * reinforcements to the game state. The remaining stock is split into three counts drawn under the
 * first three buttons, next to the name of the selected sub-territory. The counts are recomputed
 * from ClassEtatPartie.renforts on every Draw, so no copy of the stock is kept here. initialiser
 * must run before any button exists, and each handler ends the phase through terminerPhase.
 */
using TalroVia.MoteurJeu;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Text;

namespace TalroVia.AffichageJeu
{

    public class ClassZoneAffectationRenforts : ClassZoneContextuelle
    {
        Texture2D spriteSoldat;
        Texture2D spriteCanon;
        Texture2D spriteCavalier;
        Texture2D spriteAll;

        ClassBouton boutonSoldat;
        ClassBouton boutonCanon;
        ClassBouton boutonCavalier;
        ClassBouton boutonAll;

        /// <summary>
        /// Count shown under the 1 button: whatever the tens and fives leave. It stays at least 1
        /// while any reinforcement remains. For 23: 23 - 1*10 - 2*5 = 3.
        /// </summary>
        private int renforts1 { get { return ClassEtatPartie.renforts - renforts10 * 10 - renforts5 * 5; } }

        /// <summary>
        /// The - 1 keeps one unit out of the fives. For 23: (23 - 1 - 10) / 5 = 2. For 5: 4 / 5 =
        /// 0, so five reinforcements show as five ones.
        /// </summary>
        private int renforts5 { get { return (ClassEtatPartie.renforts - 1 - renforts10*10)/5; } }

        /// <summary>
        /// The - 6 keeps at least six units out of the tens. Integer division truncates toward
        /// zero, so any stock from 0 to 15 gives 0; 16 gives 10 / 10 = 1.
        /// </summary>
        private int renforts10 { get { return (ClassEtatPartie.renforts - 6) / 10; } }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            spriteBatch.Begin();
            // The counts sit at offsets 5, 75 and 145, under the buttons placed at x 3, 73 and
            // 143, which assign 1, 5 and 10.
            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, renforts1.ToString(),  new Vector2(position.X + 5, position.Y + 60), Color.Black);

            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, renforts5.ToString(),  new Vector2(position.X + 75, position.Y + 60), Color.Black);

            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, renforts10.ToString(), new Vector2(position.X + 145, position.Y + 60), Color.Black);

            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Pays selectionne :", new Vector2(position.X+300, position.Y + 6), Color.Red);

            if (ClassEtatPartie.sousTerritoireSelectionne != null)
            {
                // GetEncoding(1251) depends on the provider that Main registers. ASCII decoding
                // turns every byte above 127 into '?', so only ASCII characters of the name appear
                // as themselves.
                var cyrBytes = System.Text.Encoding.GetEncoding(1251).GetBytes(ClassEtatPartie.sousTerritoireSelectionne.Nom);
                var latinCyr = System.Text.Encoding.ASCII.GetString(cyrBytes);
                // Affiche le nom du sous Territoire
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, latinCyr, new Vector2(position.X + 300, position.Y + 26), Color.Red);
            }
            else
            {
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, "Aucun", new Vector2(position.X + 300, position.Y + 26), Color.Red);
            }
            spriteBatch.End();
        }
        internal override void initialiser(ContentManager content)
        {
            base.initialiser(content);
             spriteSoldat = content.Load<Texture2D>("Sprites/Soldats/soldat");
             spriteCavalier = content.Load<Texture2D>("Sprites/Soldats/cavalier");
             spriteCanon =content.Load<Texture2D>("Sprites/Soldats/canon");
             spriteAll = content.Load<Texture2D>("Sprites/Soldats/all");
            
             boutonSoldat = new ClassBouton(spriteSoldat);
             boutonSoldat.position = new Vector2(3, 10);
             boutonSoldat.height = 73;
             boutonSoldat.width = 59;
             this.AddBouton(boutonSoldat);
             boutonSoldat.Clicked += boutonSoldat_Clicked;

             boutonCavalier = new ClassBouton(spriteCavalier);
             boutonCavalier.position = new Vector2(73, 10);
             boutonCavalier.height = 73;
             boutonCavalier.width = 59;
             this.AddBouton(boutonCavalier);
             boutonCavalier.Clicked += boutonCavalier_Clicked;

             boutonCanon = new ClassBouton(spriteCanon);
             boutonCanon.position = new Vector2(143, 10);
             boutonCanon.height = 73;
             boutonCanon.width = 59;
             this.AddBouton(boutonCanon);
             boutonCanon.Clicked += boutonCanon_Clicked;

             boutonAll = new ClassBouton(spriteAll);
             boutonAll.position = new Vector2(213, 10);
             boutonAll.height = 73;
             boutonAll.width = 59;
             this.AddBouton(boutonAll);
             boutonAll.Clicked += boutonAll_Clicked;
        }

        private void boutonCanon_Clicked(object sender, EventArgs e)
        {
            ClassEtatPartie.affecterRenfort(10);
            Console.WriteLine("Clic sur affecter 10 renfort");
            // The check runs after the assignment, so the click that spends the last reinforcement
            // is the one that closes the phase. The 5 and 1 handlers repeat this pattern.
            if (ClassEtatPartie.renforts == 0)
                ClassEtatPartie.terminerPhase();
        }

        
        private void boutonCavalier_Clicked(object sender, EventArgs e)
        {
            ClassEtatPartie.affecterRenfort(5);
            Console.WriteLine("Clic sur affecter 5 renfort");
            if (ClassEtatPartie.renforts == 0)
                ClassEtatPartie.terminerPhase();
        }

        private void boutonSoldat_Clicked(object sender, EventArgs e)
        {
            ClassEtatPartie.affecterRenfort(1);
            Console.WriteLine("Clic sur affecter 1 renfort");
            if (ClassEtatPartie.renforts == 0)
                ClassEtatPartie.terminerPhase();
        }

        /// <summary>
        /// Hands the whole current stock to affecterRenfort, then ends the phase without checking
        /// what remains.
        /// </summary>
        private void boutonAll_Clicked(object sender, EventArgs e)
        {
            ClassEtatPartie.affecterRenfort(ClassEtatPartie.renforts);
            Console.WriteLine("Clic sur affecter tous les renforts");
            ClassEtatPartie.terminerPhase();
        }
        
    }
}
