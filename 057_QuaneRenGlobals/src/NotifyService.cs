/*
 * Keeps a process-wide list of the last 100 reported exceptions, guarded by a lock on the list.
 * Callers add exceptions, read the message of the newest one, remove a given exception or clear
 * the list. LogObject wraps each exception as a list entry.
 */
using System;
using System.Collections;

namespace QuaneRen.Globals
{
	/// <summary>
	/// Summary description for NotifyService.
	/// </summary>
	public class NotifyService
	{

		private static ArrayList exceptionsList = new ArrayList();
        private static readonly byte ExceptionsListmaxSize = 100;

        /// <summary>
        /// Заносит в класс обработки ошибок сообщение об исключении.
        /// </summary>
        /// <param name="ex">Исключение</param>
        public static void AddMessage(Exception ex)
        {
            LogObject logObj = new LogObject(ex);
            AddMessage(logObj);
        }


        private static void AddMessage(LogObject logObj)
		{

			lock (exceptionsList)
			{
                

                // Every add passes through here, so the count can only reach the limit, never pass
                // it. Dropping the oldest entry when the list is full keeps it at 100.
                if (exceptionsList.Count == ExceptionsListmaxSize)
				{
					exceptionsList.RemoveAt(0);
				}
				
				exceptionsList.Add(logObj);
				
			}			
		}

        /// <summary>
        /// Ошибка, которая возникла последней
        /// </summary>
        /// <returns></returns>
        public static string LastMessage
        {
            get
            {
                lock (exceptionsList)
                {
                    if (exceptionsList.Count == 0)
                    {
                        // An empty list gives an empty string rather than null.
                        return "";
                    }
                    else
                    {
                        LogObject ex = (LogObject)exceptionsList[exceptionsList.Count - 1];
                        return ex.ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Удаляет из списка ошибок сообщение об исключении ex
        /// </summary>
        /// <param name="ex"></param>
        public static void DeleteMessage(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            lock (exceptionsList)
            {
                int i = 0;
                while (i < exceptionsList.Count)
                {

                    // Matches by reference, so only that same exception object is removed, every
                    // occurrence of it. The index advances only when nothing was removed, because
                    // a removal shifts the next entry into position i.
                    if (((LogObject)exceptionsList[i]).ex == ex)
                    {
                        exceptionsList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }

                }
            }
        }

        public static void ClearErrorList()
        {
            lock (exceptionsList)
            {
                exceptionsList.Clear();
            }
        }

        private struct LogObject
        {
            public Exception ex;
            public LogObject(Exception e)
            {
                ex = e;
            }
        }
    }

}
