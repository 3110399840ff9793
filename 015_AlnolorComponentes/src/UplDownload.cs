using System.Net.Sockets;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Compression;
using Alnolor.Componentes.Utils;

namespace Alnolor.Componentes
{
}
