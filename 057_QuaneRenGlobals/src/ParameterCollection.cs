using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Коллекция параметров. 
    ///<example>
    /// Добавление нового параметра
    /// ParameterCollection pc = new ParameterCollection();
    /// Parameter p = new Parameter(1, 1, 0, 11, "С0");
    /// pc.Add(p);
    ///</example>
    /// </summary>
    [Serializable]
    public class ParameterCollection : System.Collections.IEnumerable
    {
        private List<Parameter> paramList = new List<Parameter>();
        /// <summary>
        /// Конструктор
        /// </summary>
        public ParameterCollection()
        {
        }

        

        /// <summary>
        /// Добавляет параметр в коллекцию.
        /// </summary>
        /// <param name="param"></param>
        public void Add(Parameter param)
        {
            // A duplicate key throws and the collection is left unchanged; a null parameter throws
            // NullReferenceException.
            if (Exists(param))
            {
                throw new ArgumentException(String.Format(CultureStrings.ParamAlreadyExists, param.Key));
            }
            paramList.Add(param);
          
        }

        /// <summary>
        /// Проверяет, имеется ли параметр с таким ключом в коллекции.
        /// </summary>
        /// <param name="key">Ключ параметра</param>
        /// <returns></returns>
        public bool Exists(int key)
        {
            foreach (Parameter p in paramList)
            {
                if (p.Key == key)
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Проверяет, имеется ли параметр с ключом этого параметра в коллекции.
        /// </summary>
        /// <param name="param">Проверяемый параметр</param>
        /// <returns></returns>
        public bool Exists(Parameter param) 
        {
            return Exists(param.Key);
        }

        #region ICollection Members


        /// <summary>
        /// Удаляет все параметры из коллекции.
        /// </summary>
        public void Clear()
        {
            paramList.Clear();
        }

        /// <summary>
        /// Возвращает число параметров в коллекции.
        /// </summary>
        public int Count
        {
            get { return this.paramList.Count; }

        }
        #endregion

        /// <summary>
        /// Удаляет параметр с таким ключом из коллекции
        /// </summary>
        /// <param name="key"></param>
        public void Delete(int key)
        {
            // Removes only the first match; a missing key is ignored.
            for (int i = 0; i < paramList.Count; i++)
            {
                if (key == paramList[i].Key)
                {
                    paramList.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Удаляет параметр из коллекции
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public void Delete(Parameter param)
        {
            this.Delete(param.Key);
        }

        /// <summary>
        /// Возвращает параметр по его ключу.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Parameter GetByKey(int key)
        {
            for (int i = 0; i < paramList.Count; i++)
            {
                if (key == paramList[i].Key)
                {
                    return paramList[i];
                }
            }
            // Throws rather than returning null for an unknown key.
            throw new ArgumentException(String.Format(CultureStrings.ParamNotFound, key));
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
           
            for (int i = 0; i < this.paramList.Count; i++)
            {
                yield return this.paramList[i];
            }
            
        }
        #endregion


        /// <summary>
        /// Возвращает или устанавливает параметр в коллекции по
        /// ее порядковому номеру.
        /// </summary>
        public Parameter this[int index]
        {
            get
            {
                return (Parameter)paramList[index];
            }
            // Setting a parameter with the same key at the same index is allowed; the same key at
            // another index throws, keeping keys unique.
            set
            {
                for (int i = 0; i < paramList.Count; i++)
                {
                    if (value.Key == paramList[i].Key)
                    {
                        if (i == index)
                        {
                            break;
                        }
                        else
                        {
                            throw new ArgumentException(String.Format(CultureStrings.ParamAlreadyExists, value.Key));
                        }
                    }
                }
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException; this setter
                // never appends.
                paramList[index] = value;
            }
        }

        public Parameter[] ToArray()
        {
            return paramList.ToArray();
        }


    }

    [Serializable]
    public class ParameterException : Exception
    {
        /// <summary>
        /// Needed so the exception can cross serialization boundaries, as [Serializable] requires.
        /// </summary>
        public ParameterException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext ctx) : base(si, ctx)
        {
        }

        /// <summary>
        /// Создает исключение.
        /// </summary>
        public ParameterException()
            : base()
        {
        }

        /// <summary>
        /// Создает исключение с определенным 
        /// </summary>
        /// <param name="message">Сообщение об ошибкеж</param>
        public ParameterException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Создает исключение с определенным сообщением об ошибке 
        /// и ссылкой на создавшее исключение,
        /// </summary>
        /// <param name="message">Сообщение об ошибкев</param>
        /// <param name="innerException"></param>
        public ParameterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

}
