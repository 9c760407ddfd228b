/*
 * Holds the five combat dice, two blue and three red, each paired with a ClassAffichageDe built on
 * it. lancerLesDes rolls all five whatever the battle size. The max and second helpers take how
 * many dice of a colour are in play and read the values through the shared
 * ClassDonneesGlobales.des instance, not through this object's own fields. Any count a helper does
 * not handle throws.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TalroVia.AffichageJeu;
using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;

namespace TalroVia.MoteurJeu
{
	public class ClassDes
	{
		//Des Bleus
		public ClassAffichageDe affichageDeBleu1;
		public ClassDe deBleu1 ;
		public ClassAffichageDe affichageDeBleu2;
		public ClassDe deBleu2 ;
		
		//Des Rouges
		public ClassAffichageDe affichageDeRouge1;
		public ClassDe deRouge1;
		public ClassAffichageDe affichageDeRouge2;
		public ClassDe deRouge2;
		public ClassAffichageDe affichageDeRouge3;
		public ClassDe deRouge3;

		/// <summary>
		/// All five dice are rolled each time. Dice beyond the current count get fresh values that
		/// the helpers simply ignore.
		/// </summary>
		public void lancerLesDes()
		{
			deBleu1.Lancer();
			deBleu2.Lancer();
			deRouge1.Lancer();
			deRouge2.Lancer();
			deRouge3.Lancer();
		}

		public ClassDes(ContentManager content){
			deBleu1 = new ClassDe("bleu");
			affichageDeBleu1 = new ClassAffichageDe (deBleu1);
			deBleu2 = new ClassDe("bleu");
			affichageDeBleu2 = new ClassAffichageDe(deBleu2);
			
			deRouge1 = new ClassDe("rouge");
			affichageDeRouge1 = new ClassAffichageDe(deRouge1);
			deRouge2 = new ClassDe("rouge");
			affichageDeRouge2 = new ClassAffichageDe(deRouge2);
			deRouge3 = new ClassDe("rouge");
			affichageDeRouge3 = new ClassAffichageDe(deRouge3);
		}


		/// <summary>
		/// With 1, returns deBleu1. With 2, returns the larger of the pair. Any other count throws.
		/// </summary>
		public int maxBleu(int nbBleus)
		{
			switch (nbBleus)
			{
				case 1: return ClassDonneesGlobales.des.deBleu1.valeur;
				case 2: return Math.Max(ClassDonneesGlobales.des.deBleu1.valeur, ClassDonneesGlobales.des.deBleu2.valeur);
				default: throw new Exception("Nb Des Bleus est 1 ou 2");
			}
		}
	
		/// <summary>
		/// With two blue dice, the second-highest is the smaller one. A count of 1 has no second
		/// and throws, as does any other count.
		/// </summary>
		public int secondBleu(int nbBleus)
		{
			switch (nbBleus)
			{
				case 1: throw new Exception("Pas de second avec un seul de");
				case 2: return Math.Min(ClassDonneesGlobales.des.deBleu1.valeur, ClassDonneesGlobales.des.deBleu2.valeur);
				default: throw new Exception("Nb Des Bleus est 1 ou 2");
			}
		}

		/// <summary>
		/// Highest of the first nbRouges red dice, for 1 to 3. Any other count throws.
		/// </summary>
		public int maxRouge(int nbRouges)
		{
			switch (nbRouges)
			{
				case 1: return ClassDonneesGlobales.des.deRouge1.valeur;
				case 2: return Math.Max(ClassDonneesGlobales.des.deRouge1.valeur, ClassDonneesGlobales.des.deRouge2.valeur);
				case 3: return Math.Max(Math.Max(ClassDonneesGlobales.des.deRouge1.valeur, ClassDonneesGlobales.des.deRouge2.valeur), ClassDonneesGlobales.des.deRouge3.valeur);
				default: throw new Exception("Nb Des Bleus est 1 ou 2");
			}
		}

		public int secondRouge(int nbRouges)
		{
			switch (nbRouges)
			{
				case 1: throw new Exception("Pas de second avec un seul de");
				case 2: return Math.Min(ClassDonneesGlobales.des.deRouge1.valeur, ClassDonneesGlobales.des.deRouge2.valeur);
				// The second-highest of three is their median, taken as the largest of the three
				// pairwise minima. For 2, 6, 4 the minima are 2, 4 and 2, giving 4.
				case 3: return Math.Max(Math.Max(Math.Min(ClassDonneesGlobales.des.deRouge1.valeur, ClassDonneesGlobales.des.deRouge2.valeur), Math.Min(ClassDonneesGlobales.des.deRouge2.valeur, ClassDonneesGlobales.des.deRouge3.valeur)), Math.Min(ClassDonneesGlobales.des.deRouge1.valeur, ClassDonneesGlobales.des.deRouge3.valeur));
				default: throw new Exception("Nb Des Bleus est 1 ou 2");
			}
		}



	}

}
