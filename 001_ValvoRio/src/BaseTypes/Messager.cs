/*
 * Runs one bank operation by starting the external program and waiting for its result files in the
 * program's folder. BuildMessage deletes old result files, starts the process, then polls once a
 * second for output.dat until the timeout in seconds runs out. A first line of 000 marks success;
 * fields are then read from fixed line positions and the check text from cheq.out. Error carries
 * either an exception or a message, and the terminal treats the two differently.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ValvoRio.BaseTypes
{
    internal class Error
    {
        private readonly Exception _errorException;
        private readonly string _myMessage;

        public Exception ErrorException
        {
            get { return _errorException; }
        }
        public string MyMessage
        {
            get { return _myMessage; }
        }

        public Error(string messase)
        {
            _myMessage = messase;
        }

        public Error(Exception ex)
        {
            _errorException = ex;
        }

    }
    internal class Messager
    {
        private readonly string _arcusPath;
        private readonly int _timeOutTerminal;
        private readonly string _cmdPath;

        public Messager(string arcusPath, int timeOut)
        {
            _arcusPath = arcusPath;
            // The executable is cashreg on Unix and CommandLineTool\bin\CommandLineTool.exe
            // elsewhere, appended directly to the folder path.
            _cmdPath = _arcusPath + (Environment.OSVersion.Platform == PlatformID.Unix ? "cashreg" : @"CommandLineTool\bin\CommandLineTool.exe");
            // Integer division: 120000 ms gives 120 polls and 1500 ms gives 1. Anything under 1000
            // gives 0 polls, so the call reports a timeout without waiting.
            _timeOutTerminal = timeOut / 1000;
        }

        internal TransactionResult BuildMessage(OperationTypeEnum operationType, int summ = 0, string currency = "")
        {
            var result = new TransactionResult();
            // Old files are removed first, so an output.dat left by an earlier call is not read as
            // this call's answer.
            ClearResult();

            if (operationType == OperationTypeEnum.Payment || operationType == OperationTypeEnum.Refund)
            {
                // For example, Payment with currency "100" and summ 1299 gives the arguments "/o1
                // /c100 /a1299".
                Process.Start(_cmdPath, string.Format("/o{0} /c{1} /a{2}", (int)operationType, currency, summ));
            }
            else
            {
                Process.Start(_cmdPath, string.Format("/o{0}", (int)operationType));
            }


            int i = 0;
            bool answered = false;
            // Process exit is not awaited; only the appearance of output.dat counts, checked
            // before each one-second sleep.
            while (i < _timeOutTerminal)
            {
                i++;
                if (File.Exists(_arcusPath + "output.dat"))
                {
                    answered = true;
                    string[] answer = File.ReadAllLines(_arcusPath + "output.dat", CurrentEncoding);
                    if (answer[0].Equals("000"))
                    {
                        if (operationType == OperationTypeEnum.Payment ||
                            operationType == OperationTypeEnum.Refund ||
                            operationType == OperationTypeEnum.Cancel)
                        {
                            result.AuthorizationCode = answer[3];
                            // Keeps the characters from index 10 onward behind ten asterisks, so
                            // 1234567890123456 becomes **********123456.
                            result.Pan = string.Format("**********{0}", answer[1].Substring(10));
                            result.ReferenceNumber = answer[7];
                        }
                        result.IsSuccessful = true;

                        if (File.Exists(_arcusPath + "cheq.out"))
                        {
                            result.Check = File.ReadAllText(_arcusPath + "cheq.out", CurrentEncoding);
                        }
                    }
                    else
                    {
                        result.IsSuccessful = false;
                        result.Error = new Error(answer[5]);
                    }
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }

            // Reached when every poll found no output.dat, including the case where there were
            // zero polls.
            if (!answered)
            {
                result.IsSuccessful = false;
                result.Error = new Error("Превышен интервал ожидания результата от банковского терминала!");
            }

            return result;
        }

        private void ClearResult()
        {
            // All four result file names are cleared, though only output.dat and cheq.out are read
            // afterwards.
            string[] filesToDell = new[] { "chek.out", "cheq.out", "output.dat", "rc.out" };

            foreach (string file in filesToDell)
            {
                if (File.Exists(_arcusPath + file))
                {
                    File.Delete(_arcusPath + file);
                }
            }
        }

        static readonly Encoding CurrentEncoding = Encoding.GetEncoding(1251);
    }

}
