using System;

namespace Alnolor.Componentes.Logger
{
    /// <summary>
    /// Label fields for the application log screen. Each Int32 field is preceded by a
    /// //&lt;trad&gt; line whose key equals the field name and which carries the label text. As a
    /// struct, every field starts at 0. TagLimiteRegistrosLadoEsquerdo and
    /// TagLimiteRegistrosLadoDireito are the two halves of one label wrapped around a value, for
    /// example "Limite de Registros Visíveis [" + 100 + "]". The button labels carry their shortcut
    /// in brackets, as in "[F5]Consultar".
    /// </summary>
    public struct TraducaoCampos
    {
        //<trad> <chave='TagForm'>Logs da Aplicação</chave> <auto=true></auto>
        public Int32 TagForm;

        //<trad> <chave='TagGrpFiltroInf'>Filtros Para Informações:</chave> <auto=true></auto>
        public Int32 TagGrpFiltroInf;

        //<trad> <chave='TagGrpFiltroInf_Inicio'>Início</chave> <auto=true></auto>
        public Int32 TagGrpFiltroInf_Inicio;

        //<trad> <chave='TagGrpFiltroInf_Meio'>Contendo</chave> <auto=true></auto>
        public Int32 TagGrpFiltroInf_Meio;

        //<trad> <chave='TagGrpFiltroInf_Fim'>Fim</chave> <auto=true></auto>
        public Int32 TagGrpFiltroInf_Fim;

        //<trad> <chave='TagGrpData'>Filtros por Data:</chave> <auto=true></auto>
        public Int32 TagGrpData;

        //<trad> <chave='TagGrpData_Todos'>Todos os Registros</chave> <auto=true></auto>
        public Int32 TagGrpData_Todos;

        //<trad> <chave='TagGrpData_DataInicial'>Data Inicial</chave> <auto=true></auto>
        public Int32 TagGrpData_DataInicial;

        //<trad> <chave='TagGrpData_Datafinal'>Data Final</chave> <auto=true></auto>
        public Int32 TagGrpData_Datafinal;

        //<trad> <chave='TagGrpPerif'>Perifericos:</chave> <auto=true></auto>
        public Int32 TagGrpPerif;

        //<trad> <chave='TagGrpPerif_Todos'>Todos os Perifericos</chave> <auto=true></auto>
        public Int32 TagGrpPerif_Todos;

        //<trad> <chave='TagGrpPerif_Selecione'>Apenas os Selecionados</chave> <auto=true></auto>
        public Int32 TagGrpPerif_Selecione;

        //<trad> <chave='TagGrid_colInformacao'>Descrição</chave> <auto=true></auto>
        public Int32 TagGrid_colInformacao; 

        //<trad> <chave='TagGrid_colData'>Data</chave> <auto=true></auto>
        public Int32 TagGrid_colData;

        //<trad> <chave='TagGrid_colCategoria'>Categoria</chave> <auto=true></auto>
        public Int32 TagGrid_colCategoria;

        //<trad> <chave='TagDetalhesLog'>Detalhes do Log</chave> <auto=true></auto>
        public Int32 TagDetalhesLog;

        //<trad> <chave='TagCodigo'>Sequencial:</chave> <auto=true></auto>
        public Int32 TagCodigo;

        //<trad> <chave='TagPeriferico'>Descrição:</chave> <auto=true></auto>
        public Int32 TagPeriferico;

        //<trad> <chave='TagUsuario'>Usaruio:</chave> <auto=true></auto>
        public Int32 TagUsuario;

        //<trad> <chave='TagReferencia'>Referência:</chave> <auto=true></auto>
        public Int32 TagReferencia;

        //<trad> <chave='TagCategoria'>Categoria:</chave> <auto=true></auto>
        public Int32 TagCategoria;

        //<trad> <chave='TagInformacoes'>Informações: </chave> <auto=true></auto>
        public Int32 TagInformacoes;

        //<trad> <chave='TagData'>Data e Hora:</chave> <auto=true></auto>
        public Int32 TagData;

        //<trad> <chave='TagBotaoSair'>[x]Sair</chave> <auto=true></auto>
        public Int32 TagBotaoSair;

        //<trad> <chave='TagBotaoConsultar'>[F5]Consultar</chave> <auto=true></auto>
        public Int32 TagBotaoConsultar;

        //<trad> <chave='TagLimiteRegistrosLadoEsquerdo'>Limite de Registros Visíveis [</chave> <auto=true></auto>
        public Int32 TagLimiteRegistrosLadoEsquerdo;

        //<trad> <chave='TagLimiteRegistrosLadoDireito'>]</chave> <auto=true></auto>
        public Int32 TagLimiteRegistrosLadoDireito;
    };
}
