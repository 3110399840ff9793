/*
 * Names the native media categories as an enum, and tags each member with a System.ComponentModel
 * DescriptionAttribute that holds its Portuguese label. No member sets a value, so the compiler
 * numbers them by position from 0 to 73. The label is not part of the value. It can only be read
 * back by reflection on the member's field, for example Type.GetField(name) followed by
 * GetCustomAttribute<DescriptionAttribute>().
 */
using System.ComponentModel;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    /// <summary>
    /// Each number is just the member's position, so inserting, deleting or reordering a member
    /// shifts every later number. Adding one member above Natal moves Natal from 67 to 68, and an
    /// integer saved or sent earlier would then decode to a different category. Appending a new
    /// member after SextaSanta changes no existing number.
    /// </summary>
    public enum CategoriaMidiasNativas
    {
        [Description("Ano Novo")]
        AnoNovo,
        [Description("Black Friday")]
        BlackFriday,
        [Description("Carnaval")]
        Carnaval,
        [Description("Corpus Christi")]
        CorpusChristi,
        [Description("Dia da Banana")]
        DiaBanana,
        [Description("Dia da Dona de Casa")]
        DiaDonaDeCasa,
        [Description("Dia da Família")]
        DiaFamilia,
        [Description("Dia da Gastronomia Sustentável")]
        DiaGastronomiaSustentavel,
        [Description("Dia da Mulher")]
        DiaMulher,
        [Description("Dia da Pipoca")]
        DiaPipoca,
        [Description("Dia da Pizza")]
        DiaPizza,
        [Description("Dia da Saúde e Nutrição")]
        DiaSaudeNutricao,
        [Description("Dia da Sobremesa")]
        DiaSobremesa,
        [Description("Dia das Crianças")]
        DiaCriancas,
        [Description("Dia das Mães")]
        DiaMaes,
        [Description("Dia de São Patrício")]
        DiaSaoPatricio,
        [Description("Dia do Bacon")]
        DiaBacon,
        [Description("Dia do Barman")]
        DiaBarman,
        [Description("Dia do Bolo")]
        DiaBolo,
        [Description("Dia do Cachorro-Quente")]
        DiaCachorroQuente,
        [Description("Dia do Ceviche")]
        DiaCeviche,
        [Description("Dia do Chocolate")]
        DiaChocolate,
        [Description("Dia do Churrasco")]
        DiaChurrasco,
        [Description("Dia do Cliente")]
        DiaCliente,
        [Description("Dia do Comerciante")]
        DiaComerciante,
        [Description("Dia do Confeiteiro")]
        DiaConfeiteiro,
        [Description("Dia do Consumidor")]
        DiaConsumidor,
        [Description("Dia do Coquetel")]
        DiaCoquetel,
        [Description("Dia do Feirante")]
        DiaFeirante,
        [Description("Dia do Garçom")]
        DiaGarcom,
        [Description("Dia do Hambúrguer")]
        DiaHamburguer,
        [Description("Dia do Homem")]
        DiaHomem,
        [Description("Dia do Leite")]
        DiaLeite,
        [Description("Dia do Nutricionista")]
        DiaNutricionista,
        [Description("Dia do Orgulho LGBT")]
        DiaOrgulhoLGBT,
        [Description("Dia do Panificador")]
        DiaPanificador,
        [Description("Dia do Profissional de Culinária")]
        DiaProfissionalCulinaria,
        [Description("Dia do Pão Francês")]
        DiaPaoFrances,
        [Description("Dia do Queijo")]
        DiaQueijo,
        [Description("Dia do Sanduíche")]
        DiaSanduiche,
        [Description("Dia do Sorvete")]
        DiaSorvete,
        [Description("Dia do Supermercado")]
        DiaSupermercado,
        [Description("Dia do Trabalhador")]
        DiaTrabalhador,
        [Description("Dia do Trigo")]
        DiaTrigo,
        [Description("Dia dos Animais")]
        DiaAnimais,
        [Description("Dia dos Avós")]
        DiaAvós,
        [Description("Dia dos Namorados")]
        DiaNamorados,
        [Description("Dia dos Pais")]
        DiaPais,
        [Description("Dia da Conscientização sobre Desperdício de Alimentos")]
        DiaConscientizacaoDesperdicio,
        [Description("Dia Internacional do Milho")]
        DiaMilho,
        [Description("Dia Mundial da Batata Frita")]
        DiaBatataFrita,
        [Description("Dia Mundial da Água")]
        DiaAgua,
        [Description("Dia Mundial do Café")]
        DiaCafe,
        [Description("Dia Mundial do Macarrão")]
        DiaMacarrao,
        [Description("Dia Mundial do Meio Ambiente")]
        DiaMeioAmbiente,
        [Description("Dia Mundial do Ovo")]
        DiaOvo,
        [Description("Dia Mundial do Vegetarianismo")]
        DiaVegetarianismo,
        [Description("Dia Nacional da Cachaça")]
        DiaCachaca,
        [Description("Dia Nacional do Chefe de Cozinha")]
        DiaChefeCozinha,
        [Description("Dia Nacional do Futebol")]
        DiaFutebol,
        [Description("Dia Nacional do Piquenique")]
        DiaPiquenique,
        [Description("Dia Nacional do Vinho")]
        DiaVinho,
        [Description("Independência do Brasil")]
        DiaIndependencia,
        [Description("Início da Primavera")]
        Primavera,
        [Description("Início da Inverno")]
        Inverno,
        [Description("Início da Outono")]
        Outono,
        [Description("Início da Verão")]
        Verao,
        [Description("Natal")]
        Natal,
        [Description("Novembro Azul")]
        NovembroAzul,
        [Description("Outubro Rosa")]
        OutubroRosa,
        [Description("Proclamação da República")]
        ProclamacaoRepublica,
        [Description("Páscoa")]
        Pascoa,
        [Description("Setembro Amarelo")]
        SetembroAmarelo,
        [Description("Sexta-Feira Santa")]
        SextaSanta
    }
}
