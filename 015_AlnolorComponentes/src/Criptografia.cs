/*
 * Turns bytes into other bytes under a four-digit key. StringParaHex turns hex text into raw bytes
 * in FDadoOperacao and sets FTamanhoString. Hexa_Decimal fills Vetor_E from the key and derives S1
 * to S5 through Decimal_Hexa_Variavel. Encripta and Decripta then walk FDadoOperacao round by
 * round, carrying state from one round to the next in Vetor_La and Vetor_Lb, and write into
 * FResultadoOperacao. Both read Vetor_E, S1 to S5, FDadoOperacao and FTamanhoString, so the key
 * and the data have to be loaded before either is called.
 */
using System;

namespace Alnolor.Componentes
{
    public partial class Criptografia
    {

        /// <summary>
        /// StringParaHex uses a character's position in this string as its four-bit value; a
        /// character not in it gives IndexOf −1, which adds −1 (×16 for the high digit) before the
        /// cast to byte.
        /// </summary>
        const String Vetor_H = "0123456789ABCDEF";
        /// <summary>
        /// Only indices 0 to 3 are ever written; all four seed Vetor_La at the start of each pass.
        /// </summary>
        private Byte[] Vetor_E;
        private Byte[] Vetor_La;
        private Byte[] Vetor_Lb;
        private Byte[] Vetor_C1;
        private Byte[] Vetor_C2;
        private Byte[] Vetor_C3;

        /// <summary>
        /// Count of meaningful bytes in FDadoOperacao; the buffer itself can be longer once FString
        /// has padded it.
        /// </summary>
        private int FTamanhoString;
        /// <summary>
        /// Derived from Vetor_E[1] and Vetor_E[2] only, and mixed into every round of both Encripta
        /// and Decripta.
        /// </summary>
        private Byte S1;
        private Byte S2;
        private Byte S3;
        private Byte S4;
        private Byte S5;
        
        


        public Criptografia()
        {
            ListaDefault();
            
        }

        /// <summary>
        /// Allocates the six 16-byte arrays and fills the three constant tables, which both
        /// routines index 0 to 15 in step with Vetor_La and Vetor_Lb.
        /// </summary>
        private void ListaDefault()
        {

            Vetor_La = new Byte[16];
            Vetor_Lb = new Byte[16];
            Vetor_C1 = new Byte[16];
            Vetor_C2 = new Byte[16];
            Vetor_C3 = new Byte[16];
            Vetor_E =  new Byte[16];

            Vetor_C1[0] = 9; Vetor_C2[0] = 13; Vetor_C3[0] = 11;
            Vetor_C1[1] = 15; Vetor_C2[1] = 14; Vetor_C3[1] = 04;
            Vetor_C1[2] = 2; Vetor_C2[2] = 5; Vetor_C3[2] = 12;
            Vetor_C1[3] = 8; Vetor_C2[3] = 1; Vetor_C3[3] = 3;
            Vetor_C1[4] = 0; Vetor_C2[4] = 7; Vetor_C3[4] = 2;
            Vetor_C1[5] = 1; Vetor_C2[5] = 2; Vetor_C3[5] = 8;
            Vetor_C1[6] = 11; Vetor_C2[6] = 12; Vetor_C3[6] = 13;
            Vetor_C1[7] = 3; Vetor_C2[7] = 13; Vetor_C3[7] = 1;
            Vetor_C1[8] = 13; Vetor_C2[8] = 11; Vetor_C3[8] = 10;
            Vetor_C1[9] = 14; Vetor_C2[9] = 6; Vetor_C3[9] = 9;
            Vetor_C1[10] = 5; Vetor_C2[10] = 3; Vetor_C3[10] = 7;
            Vetor_C1[11] = 10; Vetor_C2[11] = 4; Vetor_C3[11] = 0;
            Vetor_C1[12] = 6; Vetor_C2[12] = 15; Vetor_C3[12] = 15;
            Vetor_C1[13] = 12; Vetor_C2[13] = 0; Vetor_C3[13] = 5;
            Vetor_C1[14] = 4; Vetor_C2[14] = 9; Vetor_C3[14] = 6;
            Vetor_C1[15] = 7; Vetor_C2[15] = 10; Vetor_C3[15] = 14;            
        }

        public void Encripta()
        {
           Byte  Ca, Cri, Crb, CM = 0;
           FString(16);
           Byte  Cc = 0;
           int i, j;
           int Tamanho;

           // With FTamanhoString = 20, 20 / 16 is 1 in integer division, so Tamanho = (1 + 2) * 11
           // = 33.
           Tamanho = (Convert.ToInt32(FTamanhoString / 16) + 2) * 11;
           //Criando o Vetor de Processamento
           Vetor_La[0] = Vetor_E[0];
           Vetor_La[1] = Vetor_E[1];
           Vetor_La[2] = Vetor_E[2];
           Vetor_La[3] = Vetor_E[3];
           
            // Each pass uses three positions, i, i+1 and i+2, because i is advanced twice inside
            // the body, so passes begin at 1, 4, 7 and so on.
            for (i=1;i<=Tamanho;i++)
            {
                if ((FTamanhoString >= i))
			        Ca = FDadoOperacao[i-1];
                else
                {
			        // Positions past the data take a running counter in place of data; it grows by
			        // 24 except at positions that are multiples of 11.
			        if ((i % 11) != 0)
				        CM = (byte)(CM + Byte.Parse("24"));
				        Ca = CM;
                }
                Ca = (byte)(Ca + S1);

                i = i+1;
                if (FTamanhoString >= i)
			        Cri = FDadoOperacao[i-1];
                else
                {
			        if ((i % 11) != 0)
				        CM = (byte)(CM + Byte.Parse("24"));
				        Cri = CM;
                }
                Cri = (byte)(Cri + S2);
                i = i + 1;

                if (FTamanhoString >=  i)
    			    Crb = FDadoOperacao[i-1];
                else
                {
			        if ((i % 11) != 0)
				        CM = (byte)(CM + Byte.Parse("24"));
				        Crb = CM;
                }
                Crb = (byte)(Crb + S3);

                // Each of the 16 state bytes mixes the previous state with the three taken bytes,
                // S4, S5 and the tables; the copy below makes this the input of the next pass.
                for (j =0; j<=15; j++)
                {
                    Vetor_Lb[j] = (byte)(Vetor_La[j] | Ca);
                    Vetor_Lb[j] = (byte)(Vetor_Lb[j] ^ (Vetor_C2[j] | Crb));
                    Vetor_Lb[j] = (byte)(Vetor_Lb[j] | S4);
                    Vetor_Lb[j] = (byte)(Vetor_Lb[j] ^ (Vetor_C3[j] & Cri));
                    Vetor_Lb[j] = (byte)(Vetor_Lb[j] | S5);
                    Vetor_Lb[j] = (byte)(Vetor_Lb[j] ^ Vetor_C1[j]);
                }
                for (j = 0; j <= 15; j++)
                {
                    Vetor_La[j] = Vetor_Lb[j];
                    Cc = (byte)(Cc + Vetor_Lb[j]);
                }
                // A byte is stored only when a pass ends on a multiple of 11, which in steps of
                // three means 33, 66 and so on; i = 33 writes index (3 − 2) / 2 = 0 and i = 66
                // writes index 2.
                if ((i % 11) == 0)
                 {
                    Cc = (byte)(Cc + 16);
                    FResultadoOperacao[Convert.ToInt32((Convert.ToInt32((i  / 11)) - 2) / 2)] = Cc;
                    Cc = 0;
                }			
                else
                    Cc = (byte)(Cc + 8);
            }
 
        }

        public void Decripta()
        {
	        //Algoritmo de Decriptografamento
            Byte Ca, Cri, Crb, CM = 0, Cc = 0;
            // Grows the buffer to 2·FTamanhoString + 10 bytes before the in-place rewrites below.
            FString(FTamanhoString);
            int gi, gj, gk,  gm;
            int Tamanho;
            gi = FTamanhoString / 2;
            gk = 1;
            gm = 1;

            // With FTamanhoString = 16, (16 + 32) / 16 = 3, so up to 33 passes run.
            Tamanho = (Convert.ToInt32(FTamanhoString + 32)/ 16)*11;
            Vetor_La[0] = Vetor_E[0];
            Vetor_La[1] = Vetor_E[1];
            Vetor_La[2] = Vetor_E[2];
            Vetor_La[3] = Vetor_E[3];
            
            for ( gj = 1; gj <= Tamanho; gj++)
            {
  
                // Rewrites the first 16 bytes of FDadoOperacao in place on every pass and builds
                // Vetor_Lb from them and from the previous state in Vetor_La.
                for ( gi = 0; gi <= 15; gi++)
                {
                    FDadoOperacao[gi] = (byte)(FDadoOperacao[gi] ^ Vetor_C1[gi]);
                    FDadoOperacao[gi] = (byte)(255 ^ FDadoOperacao[gi]);
                    FDadoOperacao[gi] = (byte)(FDadoOperacao[gi] + S5);
                    //Descriptografando 
                    Vetor_Lb[gi] = (byte)(FDadoOperacao[gi] | Vetor_C3[gi]);
                    Vetor_Lb[gi] = (byte)(255 ^ Vetor_Lb[gi]);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] + S4);
                    FDadoOperacao[gi] = (byte)(FDadoOperacao[gi] | Vetor_C2[gi]);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] ^ FDadoOperacao[gi]);
                    FDadoOperacao[gi] = (byte)(Vetor_La[gi] | Vetor_C1[gi]);
                    Vetor_Lb[gi] = (byte)(255 ^ Vetor_Lb[gi]);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] + S3);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] ^ FDadoOperacao[gi]);
                    Vetor_Lb[gi] = (byte)(255 ^ Vetor_Lb[gi]);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] + S2);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] & Vetor_C3[gi]);
                    Vetor_Lb[gi] = (byte)(255 ^ Vetor_Lb[gi]);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] + S1);
                    Vetor_Lb[gi] = (byte)(Vetor_Lb[gi] ^ Vetor_C3[gi]);
                 }

		        // Folds the 16 state bytes into three output bytes: indices 0 to 7 into Ca, 8 to
		        // 13 into Cri, and 14 and 15 into Crb.
		        Ca = (byte)(Vetor_Lb[0] + Vetor_Lb[1]);
                Ca = (byte)(Ca + Vetor_Lb[2]);
                Ca = (byte)(Ca + Vetor_Lb[3]);
                Ca = (byte)(Ca + Vetor_Lb[4]);
                Ca = (byte)(Ca + Vetor_Lb[5]);
                Ca = (byte)(Ca + Vetor_Lb[6]);
                Ca = (byte)(Ca + Vetor_Lb[7]);
                Ca = (byte)(255 ^ Ca);
                Ca = (byte)(Ca + Byte.Parse("9"));
                Ca = (byte)(Ca + S1);

                
                Ca = (byte)(Ca ^ Vetor_Lb[0]);
                Ca = (byte)(Ca ^ Vetor_Lb[1]);
                Ca = (byte)(Ca ^ Vetor_Lb[2]);
                Ca = (byte)(Ca ^ Vetor_Lb[3]);
                Ca = (byte)(Ca ^ Vetor_Lb[4]);
                Ca = (byte)(Ca ^ Vetor_Lb[5]);
                Ca = (byte)(Ca ^ Vetor_Lb[6]);
                Ca = (byte)(Ca ^ Vetor_Lb[7]);

                Cri = (byte)(255 ^ (byte)(Vetor_Lb[8] | Vetor_Lb[9]));
                Cri = (byte)(Cri + S2);
                Cri = (byte)(Cri | Vetor_Lb[10]);
                Cri = (byte)(255 ^ Cri);
                Cri = (byte)(Cri + Byte.Parse("6"));
                Cri = (byte)(Cri | Vetor_Lb[11] ^ Vetor_Lb[13]);
                Cri = (byte)(255 ^ Cri);
                Cri = (byte)(Cri + S3);

                Cri = (byte)(Cri ^ Vetor_Lb[8]);
                Cri = (byte)(Cri ^ Vetor_Lb[9]);
                Cri = (byte)(Cri ^ Vetor_Lb[10]);
                Cri = (byte)(Cri ^ Vetor_Lb[11]);
                Cri = (byte)(Cri ^ Vetor_Lb[12]);
                Cri = (byte)(Cri ^ Vetor_Lb[13]);

                
                
                Crb = (byte)(Vetor_Lb[14] ^ Vetor_Lb[15]);
                Crb = (byte)(Crb | Byte.Parse("15"));
                Crb = (byte)(255 ^ Crb);

                Crb = (byte)(Crb + S4);
                Crb = (byte)(Crb ^ Vetor_Lb[14]);
                Crb = (byte)(Crb ^ Vetor_Lb[15]);

                //Defindo os Possíveis Espaços para Decriptar
                if ((FTamanhoString + 1) > gm)
				    Ca = (byte)(255 ^ Ca);
                if ((FTamanhoString + 1) > gm) Cri = (byte)(255 ^ Cri);

                // gm stays 1, so Ca and Cri are inverted whenever there is at least one byte. gk
                // moves by four per pass, so the first pass writes indices 2, 3 and 4 and the next
                // writes 6, 7 and 8. No write reaches index FTamanhoString or beyond.
                gk = gk + 1;
                if (FTamanhoString + 1 >gk) Crb = (byte)(255 ^ Crb);
                gk = gk + 1;
                Cc = (byte)(Ca + Cri + Crb);
                
                if (FTamanhoString + 1 == gm) 
                    gk = FTamanhoString + 1;

                if (gk <= FTamanhoString)
                    FResultadoOperacao[gk-1] = Ca;
                gk = gk + 1;

                if (gk <= FTamanhoString)
                    FResultadoOperacao[gk - 1] = Cri;
                gk = gk + 1;
                
                if (gk <= FTamanhoString) 
                    FResultadoOperacao[gk - 1] = Crb;
               
                // On every eleventh pass the sum of the three output bytes is checked; any value
                // other than 16 pushes gj past Tamanho and ends the loop.
                if (gj % 11==0)
                {
                    if (Cc != Byte.Parse("16"))
                        gj = Tamanho + 1;
                    
                }

                // The new state becomes the previous state of the next pass, so each pass depends
                // on all passes before it.
                for (gi = 0; gi <= 15; gi++)
                    Vetor_La[gi] = Vetor_Lb[gi];

            }
 
        }



        private void FString(int Tamanho)
        {
             // The new bytes past the old data start at zero. For example, FTamanhoString = 20
             // with Tamanho = 16 gives a 46-byte buffer.
             byte[] aux = new Byte[FTamanhoString+10+Tamanho];
             int gi;
             

             for (gi = 0; gi < FTamanhoString; gi++)
             {
                 aux[gi] = FDadoOperacao[gi];
             }
             FDadoOperacao = aux;
             
 
        }

       // Descriptografa (hex text, via StringParaHex/Hexa_Decimal/Decripta) is built once, in the
       // form callers use: bool Descriptografa() in Criptografia.Emb.cs.


       private int StringParaHex(byte[] HexString, out int Retorno)
        {
            int Tamanho, I;
            FTamanhoString = HexString.Length;
            
            Retorno = 0;
            // For odd-length text FDadoOperacao is left as it was, but FTamanhoString already
            // holds the full odd length, and that length is returned.
            if ((FTamanhoString % 2) != 0)
            {
                Retorno = 1;
            }
            else
            {
                byte[] aux = new Byte[FTamanhoString];
                for (Tamanho = 1; Tamanho <= FTamanhoString; Tamanho += 2)
                { 
                    // Takes the bytes in pairs, high digit first. For the text "1F", '1' gives
                    // 1·16 = 16 and 'F' adds 15, so the result is 31 and FTamanhoString becomes 1.
                    int Pos = Convert.ToInt32(Vetor_H.IndexOf(Convert.ToChar(HexString[Tamanho - 1])));
				   I = Pos + 1;
                   aux[(Tamanho - 1) / 2] = (byte)((I - 1) * 16);
                   Pos = Convert.ToInt32(Vetor_H.IndexOf(Convert.ToChar(HexString[Tamanho])));
				   I = Pos + 1;
                   aux[(Tamanho - 1) / 2] = (byte)(aux[(Tamanho - 1) / 2] + (I - 1));
                   
                }
                FDadoOperacao = aux;
                FTamanhoString = Convert.ToInt32(FTamanhoString / 2);
            }
            return FTamanhoString;
        } 

        /// <summary>
        /// Reads exactly four characters, so a shorter key throws. A character other than '0' to
        /// '9' keeps the previous digit's value, so "12A4" gives {1, 2, 2, 4}.
        /// </summary>
        private void Hexa_Decimal(string sChave) 
        {
            Byte byte_D=0;
            int i ;
            for (i = 0; i <= 3; i++)
            {
                if (sChave[i] == '0')
                    byte_D = 0;
                if (sChave[i] == '1')
                    byte_D = 1;
                if (sChave[i] == '2')
                    byte_D = 2;
                if (sChave[i] == '3')
                    byte_D = 3;
                if (sChave[i] == '4')
                    byte_D = 4;
                if (sChave[i] == '5')
                    byte_D = 5;
                if (sChave[i] == '6')
                    byte_D = 6;
                if (sChave[i] == '7')
                    byte_D = 7;
                if (sChave[i] == '8')
                    byte_D = 8;
                if (sChave[i] == '9')
                    byte_D = 9;
                Vetor_E[i] = byte_D;
            }

            Decimal_Hexa_Variavel();
        }

        private void Decimal_Hexa_Variavel()
        {
           uint Temp;
           uint Valor;
           int i;

    	   //Calcula Valores para S1 e S2
	       Temp = Vetor_E[1];
	       // Shifting a 32-bit value left 28 and back right 28 keeps only the low four bits.
	       // Repeating the pair, as for Vetor_E[2] below, changes nothing.
	       Temp = (uint)(Temp<<28);
	       Temp = (uint)(Temp>>28);
	       Valor = Temp;
	       Temp = Vetor_E[2];
	       Temp = (uint)(Temp<<28);
	       Temp = (uint)(Temp>>28);
	       Temp = (uint)(Temp<<28);
	       Temp = (uint)(Temp>>28);
	       Valor = (uint)(Valor | Temp);
           S1 = (byte)(Valor);
           
	       Temp = Vetor_E[1];
	       Temp = (uint)(Temp<<28);
	       Temp = (uint)(Temp>>28);
	       Valor = Temp;
	       Temp = (uint)(Vetor_E[2]<<28);
	       Temp = (uint)(Temp>>28);
	       Valor = (uint)(Valor | Temp);
           // The steps here are the same as for S1, so S2 always equals S1.
           S2 = (byte)(Valor);

	       // Calcula Valores para S3 e S4
	       Temp = (uint)(Vetor_E[2] << 28);
	       Temp = (uint)(Temp >> 28);
	       Temp = (uint)(Temp << 2);
	       Valor = (uint)(Valor | Temp);
	       Temp = (uint)(Vetor_E[1] << 28);
	       Temp = (uint)(Temp >> 28);
	       Temp = (uint)(Temp << 28);
	       Temp = (uint)(Temp >> 28);
	       Valor = (uint)(Valor | Temp);
	       // Valor is not reset, so S3, S4 and S5 each build on the bits gathered for the values
	       // before them.
	       S3 = (byte)(Valor);
	       Temp = (uint)(Vetor_E[2] << 28);
	       Temp = (uint)(Temp >> 28);

           for (i = 1; i <= 4; i++)
            {
        	    Temp = (uint)(Temp << 1);
            }

	       Valor = (uint)(Valor | Temp);
	       Temp = (uint)(Vetor_E[2] << 28);
	       Temp = (uint)(Temp >> 28);
	       Temp = (uint)(Temp << 28);
	       Temp = (uint)(Temp >> 28);
 	       Valor = (uint)(Valor | Temp);
	       S4 = (byte)(Valor);
	
	       //Calcula Valores
	       Temp = (uint)(Vetor_E[2] << 28);
	       Temp = (uint)(Temp >> 28);

           for (i = 1; i <= 4; i++)
           {
        	    Temp = (uint)(Temp << 1);
            }

	       Valor = (uint)(Valor | Temp);
	       Temp = (uint)(Vetor_E[1] << 28);
	       Temp = (uint)(Temp >> 28);

           for (i =1; i <= 4; i++)
            {
        	    Temp = (uint)(Temp << 2);
            }

	       Valor = (uint)( Valor | Temp);
	       Temp = (uint)(Vetor_E[2] << 28);
	       Temp = (uint)(Temp >> 28);
	       Valor = (uint)(Valor | Temp);
	       // Worked example with Vetor_E[1] = 1 and Vetor_E[2] = 2: S1 = S2 = 3. S3 = 3 | 8 | 1 =
	       // 11. S4 = 11 | 32 | 2 = 43. S5 = 43 | 32 | 256 | 2 = 299, and the byte cast drops the
	       // 256, so S5 = 43.
	       S5 = (byte)(Valor);
        }
    }
}
