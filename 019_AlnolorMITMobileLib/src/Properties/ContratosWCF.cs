using System.Runtime.Serialization;

// Estes tipos são os mesmos que o serviço WCF (MitWcf) envia sob os nomes de contrato de
// Alnolor.MIT.Comuns; os clientes (MitPlayerW) esperam esses namespaces de contrato.
[assembly: ContractNamespace("http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns", ClrNamespace = "Alnolor.MIT.MobileLib")]
[assembly: ContractNamespace("http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates", ClrNamespace = "Alnolor.MIT.MobileLib.Enumerates")]
[assembly: ContractNamespace("http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.GradeLight", ClrNamespace = "Alnolor.MIT.MobileLib.GradeLight")]
[assembly: ContractNamespace("http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Implementation", ClrNamespace = "Alnolor.MIT.MobileLib.Implementation")]
[assembly: ContractNamespace("http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO.Integracao", ClrNamespace = "Alnolor.MIT.MobileLib.Integracao")]
