/*
 * Packet check values: a two's-complement checksum over an optional opcode and a buffer, a
 * buffer-only variant, and an XOR block check.
 */
using System;

namespace Alnolor.Componentes
{
	public class FuncoesCalculo
	{
		public static byte CalculaCheckSum(string Opcode,
											int NumBytesOpcode,
											byte[] Buffer,
											int QtdBytes
											)
		{
			byte CheckSum = 0;

			for (int i = 0; i < NumBytesOpcode; i++)
			{
				if (Opcode != null)
					CheckSum += (byte)Opcode[i];
			}

			for (int i = 0; i < QtdBytes; i++)
			{
				CheckSum += Buffer[i];
			}

			// Bytes 0x01,0x02 sum to 3, and ~3+1 is -3, stored as 253, so data plus checksum is 0
			// modulo 256.
			CheckSum = (byte) ( (~CheckSum ) + 1);

			return CheckSum;
		}

		public static byte CalculaCheckSum(byte[] Buffer,
											int QtdBytes
											)
		{
			byte CheckSum = 0;

			for (int i = 0; i < QtdBytes; i++)
			{
				CheckSum += Buffer[i];
			}

			CheckSum = (byte)((~CheckSum) + 1);

			return CheckSum;
		}

		public static byte CalculaBCC(byte[] Buffer,
											int QtdBytes
											)
		{
			byte BCC = 0;

			for (int i = 0; i < QtdBytes; i++)
				BCC ^= Buffer[i];

			return BCC;
		}
	}
}
