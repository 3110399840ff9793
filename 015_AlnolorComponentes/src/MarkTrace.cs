/*
 * Parses reply frames from a device one byte at a time and builds fixed request frames to send to
 * it. Each received byte goes to the handler currently held in maquina. That handler stores the
 * byte in msgRec, counts it in QtdBytesRec and picks the next handler, in the order head, address,
 * length, status, response data, checksum. When the checksum byte arrives, it is compared with a
 * checksum computed over msgRec, OnLeituraPronta subscribers receive the frame, and the machine
 * goes back to waiting for a head byte.
 */
using System;
using System.Collections.Generic;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Carries one received frame to OnLeituraPronta subscribers; Tamanho counts the stored bytes
    /// from head through the last data byte, because the checksum byte is never stored.
    /// </summary>
    public struct MarkTraceEventArgs
    {
        private byte[] dado;
        private int _Tamanho;
        private bool _checkSumOK;

        public byte[] Dado
        {
            get
            {
                return dado;
            }
            set
            {
                dado = value;
            }
        }

        public int Tamanho
        {
            get
            {
                return _Tamanho;
            }
            set
            {
                _Tamanho = value;
            }
        }

        public bool CheckSumOK
        {
            get
            {
                return _checkSumOK;
            }
            set
            {
                _checkSumOK = value;
            }
        }
    }

    public class MarkTrace : Protocolo
    {
        #region variáveis

        private MarkTraceEventHandler _OnLeituraPronta;

        private int ResponsedataLenght;
        private byte status;
        private byte address;
        /// <summary>
        /// Holds the length byte as received, then is counted down once for the status byte and
        /// once per data byte; reaching 1 means only the checksum byte remains.
        /// </summary>
        private byte lenght;

        /// <summary>
        /// Number of bytes written to msgRec for the current frame, which is also the index where
        /// the next byte is written.
        /// </summary>
        private byte QtdBytesRec;

        private byte[] dado = new byte[20];
		private byte[] ResponseData = new byte[20];

        #endregion

        #region eventos

        public event MarkTraceEventHandler OnLeituraPronta
        {
            // Lock-free subscribe: combines the handler with the current delegate and publishes
            // the result only if no other thread replaced the delegate in between; otherwise it
            // retries with the newer value.
            add
            {
                MarkTraceEventHandler handler;
                MarkTraceEventHandler _current = _OnLeituraPronta;
                do
                {
                    handler = _current;
                    MarkTraceEventHandler _new = (MarkTraceEventHandler)Delegate.Combine(handler, value);
                    _current = System.Threading.Interlocked.CompareExchange<MarkTraceEventHandler>(ref _OnLeituraPronta, _new, handler);
                } while (_current != handler);

            }

            // Uses the same compare-and-swap retry loop as add, removing the handler instead of
            // combining it.
            remove
            {
                MarkTraceEventHandler handler;
                MarkTraceEventHandler _current = _OnLeituraPronta;
                do
                {
                    handler = _current;
                    MarkTraceEventHandler _new = (MarkTraceEventHandler)Delegate.Remove(handler, value);
                    _current = System.Threading.Interlocked.CompareExchange<MarkTraceEventHandler>(ref _OnLeituraPronta, _new, handler);
                }
                while (_current != handler);
            }
        }

        #endregion

        #region metodos públicos

        /// <summary>
        /// Each request is a fixed byte sequence returned in a new array, so a caller may change
        /// its copy without affecting later calls.
        /// </summary>
        public byte[] preparaMensagemClearIDBuffer()
        {            
            return new byte[5] { 0x0A, 0xFF, 0x02, 0x44, 0xB1 };
        }

        public byte[] preparaMensagemGen2MultiTagIdentify()
        {
            return new byte[5] { 0x0A, 0xFF, 0x02, 0x80, 0x75 };
        }

        public byte[] preparaMensagemGetIDAndDelete()
        {
            return new byte[6] { 0x0A, 0xFF, 0x03, 0x40, 0x01, 0xB3 };
        }

        #endregion

        #region metodos privados

        private void LeituraPronta(bool checkSumOK)
        {
            // Resets the machine before raising the event, so the next byte starts a new frame
            // even if a subscriber throws.
            maquina = WaitForHead;

            if (_OnLeituraPronta != null)
            {
                MarkTraceEventArgs _Args = new MarkTraceEventArgs();
                // Handlers receive the same array that the state handlers below write the next
                // frame into, so copy any bytes that must be kept.
                _Args.Dado = msgRec;
                _Args.Tamanho = QtdBytesRec;
                _Args.CheckSumOK = checkSumOK;

                _OnLeituraPronta(this, _Args);
            }
        }

        public MarkTrace()
        {
            // Starts in the head-waiting state, so any bytes received before a head byte are
            // discarded.
            maquina = WaitForHead;
        }

        private void WaitForHead(byte valByte)
        {
            // Every byte seen here restarts the count, so any byte other than 0x0B is dropped and
            // a frame always begins at index 0.
            QtdBytesRec = 0;

            if (valByte == 0x0B)
            {
                msgRec[QtdBytesRec] = valByte;
                QtdBytesRec++;
                maquina = WaitForAddress;
            }
        }

        private void WaitForAddress(byte valByte)
        {
            address = valByte;
            msgRec[QtdBytesRec] = valByte;
            QtdBytesRec++;
            maquina = WaitForLength;
        }

        private void WaitForLength(byte valByte)
        {
            lenght = valByte;
            msgRec[QtdBytesRec] = valByte;
            QtdBytesRec++;
            maquina = WaitForStatus;
        }

        private void WaitForStatus(byte valByte)
        {
            status = valByte;
            msgRec[QtdBytesRec] = valByte;
            QtdBytesRec++;
            ResponsedataLenght = 0;
            // Counts the status byte. A length of 5 gives 4 here, three data bytes then bring it
            // to 1, and the next byte is read as the checksum; a length of 2 goes straight to the
            // checksum.
            lenght--;

            if (lenght == 1)
                maquina = WaitForCheckSum;
            else
                maquina = WaitForResponseData;
        }

        private void WaitForResponseData(byte valByte)
        {
            if (ResponsedataLenght < 20)
            {
                // Data bytes start at msgRec index 4, after head, address, length and status, so
                // QtdBytesRec - 4 is the data index counted from 0.
                ResponseData[QtdBytesRec - 4] = valByte;
                msgRec[QtdBytesRec] = valByte;
                QtdBytesRec++;
                lenght--;

                // Data is capped at 20 bytes to fit ResponseData. With a length byte of 0 or 1,
                // the countdown wraps past 1, so the cap is what ends the data.
                if ((lenght == 1) || ((QtdBytesRec - 4) >= 20))
                    maquina = WaitForCheckSum;
            }
        }

        private void WaitForCheckSum(byte valByte)
        {
            // The checksum byte is compared but not stored, so QtdBytesRec, reported as Tamanho,
            // still counts only head through data.
            byte _CheckSumCalculado = FuncoesCalculo.CalculaCheckSum(msgRec, QtdBytesRec - 1);
            LeituraPronta(_CheckSumCalculado == valByte);

            maquina = WaitForHead;
        }

        #endregion
    }
}
