/*
 * Describes a grid model as a named list of regions plus two sizes and two fonts. Each size or
 * font setter first copies the new value onto every region currently in Regioes and then stores
 * it, so the regions scale their percentage areas against the model's sizes. Regions added to the
 * list after a setter ran keep their own values until that setter is called again.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.MobileLib.GradeLight
{
    public class Modelo
    {

        /// <summary>
        /// Returns Descricao so the model shows by its description, for example in a list; the
        /// result is null when no description was set.
        /// </summary>
        public override string ToString()
        {
            return Descricao;
        }
        public string Descricao { get; set; }
        System.Drawing.Size dimensaoPreview;
        System.Drawing.Size dimensaoTela;

        /// <summary>
        /// Starts null because the constructor does not create it; every propagating setter checks
        /// for null or empty before looping.
        /// </summary>
        public List<Regiao> Regioes { get; set; }

        public System.Drawing.Size DimensaoPreview
        {
            get { return dimensaoPreview; }
            set
            {
                // With no regions nothing is propagated, but the size is still kept on the model.
                if (Regioes != null && Regioes.Count > 0)
                {
                    foreach (Regiao r in Regioes)
                        r.DimensaoPreview = value;
                }
                dimensaoPreview = value;
            }
        }
        public System.Drawing.Size DimensaoTela
        {
            get { return dimensaoTela; }
            set
            {
                if (Regioes != null && Regioes.Count > 0)
                {
                    foreach (Regiao r in Regioes)
                        r.DimensaoTela = value;
                }
                dimensaoTela = value;
            }
        }

        System.Drawing.Font fonte;
        System.Drawing.Font fonteConteudoAssociado;

        /// <summary>
        /// Fonte da descrição das regiões; repassada às regiões já existentes, como DimensaoPreview.
        /// </summary>
        public System.Drawing.Font Fonte
        {
            get { return fonte; }
            set
            {
                if (Regioes != null && Regioes.Count > 0)
                {
                    foreach (Regiao r in Regioes)
                        r.Fonte = value;
                }
                fonte = value;
            }
        }

        /// <summary>
        /// Fonte do conteúdo associado às regiões; repassada às regiões já existentes.
        /// </summary>
        public System.Drawing.Font FonteConteudoAssociado
        {
            get { return fonteConteudoAssociado; }
            set
            {
                if (Regioes != null && Regioes.Count > 0)
                {
                    foreach (Regiao r in Regioes)
                        r.FonteConteudoAssociado = value;
                }
                fonteConteudoAssociado = value;
            }
        }

        /// <summary>
        /// Stays ModeloGrade.Nenhum until EnumModelo is assigned.
        /// </summary>
        ModeloGrade enumModelo = ModeloGrade.Nenhum;

        public ModeloGrade EnumModelo
        {
            get { return enumModelo; }
            set { enumModelo = value; }
        }

        public Modelo() { }
        ~Modelo()
        {

        }
    }
}
