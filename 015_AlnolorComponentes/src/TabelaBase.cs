/*
 * Builds SQL command text for one database table from a few public settings and a column list
 * found by reflection. Derived classes set Nome, Identity, CampoCodigoTabela and ChaveIdentity,
 * and declare a nested type named CAMPOS whose public fields hold the column names. GetFields
 * reads those names, and the insert and update queries are assembled from that list. Values are
 * referenced as parameters named @ plus the column, through GetParametro or the same pattern, so
 * callers must bind parameters with those names. ChaveIdentity chooses whether update, delete and
 * existence queries filter by Identity or by CampoCodigoTabela.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Alnolor.Componentes
{
    public class TabelaBase
    {
        #region Variaveis

        /// <summary>
        /// Name the nested column-list type must have for GetFields to find it.
        /// </summary>
        private const String STRUCT_FOR_FIELDS = "CAMPOS";

        public String Nome = String.Empty;
        public String Identity = String.Empty;
        public String CampoCodigoTabela = String.Empty;
        /// <summary>
        /// When true, Identity is the key generated by the database: it is left out of inserts and
        /// used in WHERE clauses.
        /// </summary>
        public bool ChaveIdentity = false;
        public String XMLPesquisa = String.Empty;
        /// <summary>
        /// Columns used by QuerySelecionaPorCondicao; this list must be set before that query is
        /// read.
        /// </summary>
        private List<String> _CamposDaPesquisa;

        #endregion

        #region Metodos Estáticos  e  Privados

        public static String GetParametro(String Campo)
        {
            // For example, "NOME" gives "@NOME".
            return String.Format("@{0}", Campo);
        }       

        #endregion

        #region Propriedade

        public virtual List<String> CamposDaPesquisa
        {
            get
            {
                return _CamposDaPesquisa;
            }
            set
            {
                _CamposDaPesquisa = value;
            }
        }

        #endregion

        #region Métodos relacionados a propriedade

        public String GetNome()
        {
            return Nome;
        }

        public String GetIdentity()
        {
            return Identity;
        }

        public String GetCampoCodigoTabela()
        {
            return CampoCodigoTabela;
        }

        public bool GetChaveIdentity()
        {
            return ChaveIdentity;
        }

        public String GetXmlPesquisa()
        {
            return XMLPesquisa;
        }

        #endregion

        #region Querys

        public virtual String QueryInsere
        {
            get
            {
                String Campos = String.Empty;
                String Parametros = String.Empty;
                List<String> _Campos = GetFields();

                foreach (String _Campo in _Campos)
                {
                    // Skips the Identity column only when it is the generated key; the name
                    // comparison ignores case.
                    if (!ChaveIdentity || !_Campo.ToUpper().Equals(Identity.ToUpper()))
                    {
                        Campos += " , " + _Campo;
                        Parametros += " , " + GetParametro(_Campo);
                    }
                }

                // Drops the leading comma: " , A , B" trims to ", A , B" and becomes " A , B". An
                // empty column list leaves nothing to remove, and Remove then throws.
                Campos = Campos.Trim().Remove(0, 1);
                Parametros = Parametros.Trim().Remove(0, 1);

                return String.Format("INSERT INTO {0} ( {1} ) VALUES ( {2} )", Nome, Campos, Parametros);
            }
        }

        public virtual String QueryAtualiza
        {
            get
            {
                String Campos = "UPDATE " + Nome + " SET ";
                List<String> _Campos = GetFields();                

                foreach (String _Campo in _Campos)
                {
                    // Identity is never assigned in SET, whether or not it is the key; when
                    // ChaveIdentity is false, CampoCodigoTabela stays in SET as well as in WHERE.
                    if (!_Campo.ToUpper().Equals(Identity.ToUpper()))
                        Campos += _Campo + " = " + GetParametro(_Campo) + " , ";
                }

                // Removes the trailing comma, so "UPDATE T SET NOME = @NOME ," becomes "UPDATE T
                // SET NOME = @NOME".
                Campos = Campos.Trim().Remove(Campos.Trim().Length - 1, 1);

                if (ChaveIdentity)
                    Campos += " WHERE " + Identity + " = " + GetParametro(Identity);
                else
                    Campos += " WHERE " + CampoCodigoTabela + " = " + GetParametro(CampoCodigoTabela);

                return Campos;
            }
        }

        public virtual String QueryExclui
        {
            get 
            {
                if (ChaveIdentity)
                    return String.Format("DELETE FROM {0} WHERE {1} = {2}", Nome, Identity, GetParametro(Identity));
                else
                    return String.Format("DELETE FROM {0} WHERE {1} = {2}", Nome, CampoCodigoTabela, GetParametro(CampoCodigoTabela));
            }
        }

        public virtual String QuerySelecionaTodos
        {
            get 
            {
                return String.Format("SELECT * FROM {0}", Nome);
            }
        }

        public virtual String QuerySelecionaPorCodigo
        {
            get 
            {
                // Always filters by Identity, whatever ChaveIdentity says.
                return String.Format("SELECT * FROM {0} WHERE {1} = {2}", Nome, Identity, GetParametro(Identity));
            }
        }

        public virtual String QuerySequencial
        {
            get 
            {
                // Looks up the Identity value of the row that has a given table code.
                return String.Format("SELECT {0} FROM {1} WHERE {2} = {3}", Identity, Nome, CampoCodigoTabela, GetParametro(CampoCodigoTabela));
            }
        }

        public virtual String QueryEntidadeExiste
        {
            get 
            {
                if (ChaveIdentity)
                    return String.Format("SELECT count(*) FROM {0} WHERE {1} = {2}", Nome, Identity, GetParametro(Identity));
                else
                    return String.Format("SELECT count(*) FROM {0} WHERE {1} = {2}", Nome, CampoCodigoTabela, GetParametro(CampoCodigoTabela));
            }
        }

        public virtual String QueryEntidadeExistePorCodigo
        {
            get
            {
                return String.Format("SELECT count(*) FROM {0} WHERE {1} = {2}", Nome, CampoCodigoTabela, GetParametro(CampoCodigoTabela));
            }
        }

        public virtual String QueryIdentity
        {
            get 
            {
                // @@identity is SQL Server's last identity value generated in the current session.
                return "SELECT @@identity";
            }
        }

        #endregion

        #region Métodos Publicos

        public List<String> GetFields()
        {
            // GetType returns the runtime derived type, so CAMPOS is looked up on the subclass.
            Type newTabela = GetType();
            List<String> _Result = new List<String>();
            // The parameterless GetNestedTypes returns only public nested types, so CAMPOS must be
            // public.
            Type[] _nestedType = newTabela.GetNestedTypes();
            
            foreach (Type _Type in _nestedType)
            {
                if (_Type.Name.Equals(STRUCT_FOR_FIELDS))
                {
                    newTabela = _Type;
                    break;
                }
            }            

            // Without a CAMPOS type, this reads the table class's own public fields, so values
            // such as Nome would be returned as column names.
            System.Reflection.FieldInfo[] _fields = newTabela.GetFields();

            foreach (System.Reflection.FieldInfo _field in _fields)
                _Result.Add(_field.GetValue(this).ToString());

            return _Result;
        }

        #endregion

        #region Metodo Privado

        private String MontaWhere()
        {
            String where = "";
            // Reads the field, not the virtual property, so an overridden CamposDaPesquisa is not
            // used here; a null list throws on Count.
            if (_CamposDaPesquisa.Count > 0)
            {
                for (int i = 0; i < _CamposDaPesquisa.Count; i++)
                {
                    // For example, [A, B] gives "A = @A AND B = @B" and then " WHERE A = @A AND B
                    // = @B"; an empty list gives an empty string.
                    if (i > 0)
                    {
                        where = where + " AND " + _CamposDaPesquisa[i] + " = @" + _CamposDaPesquisa[i];
                    }
                    else
                    {
                        where = _CamposDaPesquisa[i] + " = @" + _CamposDaPesquisa[i];
                    }
                }

                where = " WHERE " + where;
            }
            return where;
        }

        #endregion

        public virtual String QuerySelecionaPorCondicao
        {
            get
            {
                // With no search columns, this selects every row.
                return String.Format("SELECT * FROM {0} " + MontaWhere(), Nome);
            }
        }

        public virtual String QueryUltimoIdentityInserido
        {
            get
            {
                // Reads the highest Identity in the table, which can belong to a row inserted by
                // another connection.
                return String.Format("SELECT MAX({0}) FROM {1}", Identity, Nome);
            }
        }

        public virtual String QueryCampoCodigoDaTabela
        {
            get 
            {
                // {0} is used twice, so the code column is both the selected column and the sort
                // key.
                return String.Format("SELECT {0} FROM {1} ORDER BY {0}",CampoCodigoTabela,Nome);
            }
        }
    }
}
