/*
 * Translates numeric message tags into text in the language set by the static IdiomaPadrao, and
 * uses that text in message boxes, error providers, data sets and grids. A single instance,
 * created on first access through Objeto, holds one Traducao object. TraduzTag sets that object's
 * language before every lookup, so a change to IdiomaPadrao takes effect on the next call. When
 * the lookup returns an empty string, BancoForadoAr gives a fixed text for the invalid-number code
 * and an empty string for anything else.
 */
#region Includes

using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

#endregion

namespace Alnolor.Componentes
{
    public class CustomTraducao
    {
        private static int _idiomaPadrao;

        public static int IdiomaPadrao
        {
            get { return CustomTraducao._idiomaPadrao; }
            set { CustomTraducao._idiomaPadrao = value; }
        }

        /// <summary>
        /// Path or content read by TraduzXml as the source of the combo tables.
        /// </summary>
        private static string _xmlCombo;

        public static string XmlCombo
        {
            get { return CustomTraducao._xmlCombo; }
            set { CustomTraducao._xmlCombo = value; }
        }
        private static CustomTraducao _Objeto;

        public static CustomTraducao Objeto
        {
            get
            {
                if (_Objeto == null)
                {
                    _Objeto = new CustomTraducao();
                }
                return _Objeto;
            }
        }

        private Traducao tradutor = new Traducao();

        public class getErroProvader
        {
            /// <summary>
            /// One static ErrorProvider shared by every caller, so errors set on controls of
            /// different forms all go through it.
            /// </summary>
            public static ErrorProvider errorP = new ErrorProvider();
        }

        public struct CONSTANTES
        {
            public const int ERRO_NUMERICO_INVALIDO = 118;
            public const string ERRO_TIPO_NUMERICO_INVALIDO = "Campo do tipo numérico";
        }

        /// <summary>
        /// Exibe o erro em uma caixa de mensagem, no idioma do usuário.
        /// </summary>
        /// <param name="CostErro"></param>
        public void ExibeErroMensagem(int CostErro)
        {
            MessageBox.Show(TraduzTag(CostErro));
        }

        /// <summary>
        /// Traduz o texto para o idioma do tradutor solicitado.
        /// </summary>
        /// <param name="tag"></param>
        public string TraduzTag(int tag)
        {            
            // Set on every call because IdiomaPadrao is static and can change between calls.
            tradutor.Idioma = IdiomaPadrao; 
            
            string TXT= tradutor.PegaMensagem(tag);

            if (TXT == string.Empty)
            {
                TXT = BancoForadoAr(tag);
            }

            return TXT;      
        }

        /// <summary>
        /// Traduz os erros que vêm do banco.
        /// </summary>
        /// <param name="Cod"></param>
        private string BancoForadoAr(int Cod)
        {
            int cod = Cod;

            switch (cod)
            {
                case CONSTANTES.ERRO_NUMERICO_INVALIDO:
                    return CONSTANTES.ERRO_TIPO_NUMERICO_INVALIDO;
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Exibe o erro na tela pelo ErrorProvider.
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="CostErro"></param>
        public void ExiteErroProvider(Control ctrl, int CostErro)
        {
            // A zero tag clears the control's error instead of being translated.
            if (CostErro == 0)
            {
                getErroProvader.errorP.SetError(ctrl, string.Empty);
            }
            else
            {
                getErroProvader.errorP.SetError(ctrl, TraduzTag(CostErro));
            }
        }

        /// <summary>
        /// Retorna o erro referente ao código.
        /// </summary>
        /// <param name="erroOne"></param>
        /// <returns></returns>
        public string TraduzMsgs(int erroOne)
        {
            return TraduzTag(erroOne);
        }

        /// <summary>
        /// Resolve mensagens retornadas pela procedure.
        /// </summary>
        /// <param name="ConstErro"></param>
        /// <returns></returns>
        public StringBuilder TraduzErroTexto(string[] ConstErro)
        {
            // Joins the translations with a newline between entries: for {"12", "7"} the result is
            // the text for 12, a newline, then the text for 7. Each entry must parse as an
            // integer, or Convert.ToInt32 throws to the caller.
            var Txt = new StringBuilder();

            int iS = 0;
            foreach (String erro in ConstErro)
            {
                if (iS != 0)
                    Txt.Append("\n");

                Txt.Append(TraduzTag(Convert.ToInt32(erro)));
                iS++;
            }

            return Txt;
        }

        /// <summary>
        /// Traduz o dataset.
        /// </summary>
        /// <param name="Ds"></param>
        /// <param name="Xml"></param>
        /// <returns></returns>
        public DataSet TraduzDataset(DataSet Ds, string Xml)
        {
            // Any failure while reading the XML or translating returns the data set as it stands,
            // possibly partly filled, instead of throwing.
            try
            {
                Ds.ReadXml(Xml);
                Ds = tradutor.FazTraducaoDataSet(Ds);
                return Ds;
            }
            catch
            {
                return Ds;
            }
        }

        /// <summary>
        /// Traduz o xml.
        /// </summary>
        /// <param name="nomeTabela"></param>
        /// <returns></returns>
        public DataSet TraduzXml(string nomeTabela)
        {
            // Copies the named table from XmlCombo, replaces each DESCRICAO with the translation
            // of its TAG, then drops the TAG column. AcceptChanges makes the rows no longer show
            // as modified. A missing table name gives a null table, and the Copy call then throws.
            DataSet ds = new DataSet();
            ds.ReadXml(XmlCombo);
            DataTable dt = new DataTable(nomeTabela);
            dt = ds.Tables[nomeTabela].Copy();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["DESCRICAO"] = TraduzTag(Convert.ToInt32(dt.Rows[i]["TAG"].ToString()));
            }
            dt.Columns.Remove("TAG");
            DataSet fdt = new DataSet();
            dt.AcceptChanges();
            fdt.Tables.Add(dt);
            return fdt;
        }

        /// <summary>
        /// Traduz o datagridview.
        /// </summary>
        /// <param name="dgv"></param>
        public void TraduzDataGridView(DataGridView dgv)
        {
            // Header texts and combo-box items must hold numeric tags; each is replaced by its
            // translation, and a non-numeric one throws FormatException.
            foreach (DataGridViewColumn dgvc in dgv.Columns)
            {
                dgvc.HeaderText = TraduzTag(Convert.ToInt32(dgvc.HeaderText));

                if(dgvc is DataGridViewComboBoxColumn)
                 for(int j=0;j<((DataGridViewComboBoxColumn)dgvc).Items.Count;j++)
                ((DataGridViewComboBoxColumn)dgvc).Items[j] = TraduzTag(Convert.ToInt32(((DataGridViewComboBoxColumn)dgvc).Items[j].ToString()));
          
            }
           
        }

    }
}
