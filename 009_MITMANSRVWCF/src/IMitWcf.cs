/*
 * Declares the WCF service contract that clients call; each OperationContract method is a
 * request-reply operation exchanging primitives or value objects from Alnolor.MIT.Comuns.VO.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using Alnolor.MIT.Comuns.VO;



namespace MIT_MAN_SRV_WCF
{
   [ServiceContract]
   public interface IMitWcf
   {
      [OperationContract]
      bool ValidaEnderecoMAC(string enderecoMAC);


      [OperationContract]
      TabelaPrecoVO ObtemTabelaPreco(int sequencial);


      [OperationContract]
      ConfiguracaoVO ObtemConfiguracao();

      /// <summary>
      /// Returns void but is not marked IsOneWay, so the caller still waits for the service's
      /// reply.
      /// </summary>
      [OperationContract]
      void SolicitarNovaSenha();

      [OperationContract]
      string[] ObtemSenhasDisponiveis(int sequencialMIT);

      [OperationContract]
      bool ConteudoFoiAtualizado();

      [OperationContract]
      ConteudoVO ObtemConteudoAtualizado();
   }
}
