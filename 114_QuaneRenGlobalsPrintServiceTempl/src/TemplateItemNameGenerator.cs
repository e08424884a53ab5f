using System;
using System.Text;
using System.Collections.Generic;

namespace QuaneRen.Globals.PrintService.Templates
{
	/// <summary>
	/// Класс используется для генерирования уникальных имен для элемента
	/// работает следующим образом: сначала при создании из шаблона в загруженном документе производит поиск шаблонов
	/// для поиска использует название доступных шаблонов в ToolBox
    /// сохраняет максимальные номера элементов для каждого типа шаблонов, после чего позволяет генерировать уникальные имена
	/// </summary>
	internal class TemplateItemNameGenerator
	{
		/// <summary>
		/// Maps a toolbox component name to the highest number used for it; -1 means none yet, so
		/// the first name ends in 0.
		/// </summary>
		Dictionary<string, int> nameCashe = new Dictionary<string, int>();

        private void CheckCashe(TemplateItem item)
		{
			if (!nameCashe.ContainsKey(item.ToolboxItem.ToolboxComponentName))
			{
				nameCashe.Add(item.ToolboxItem.ToolboxComponentName, -1);
			}
		}

        /// <summary>
        /// Парсим имя элемента возвращаем номер
        /// используется только для имен, созданных с помошью этого класса
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private  int GetItemNameNumber(string name)
        {

            // All digits anywhere in the name are collected in order, not only a trailing number;
            // e.g. "a1b2" gives 12.
            StringBuilder stb = new StringBuilder();
            // проходим символы проверяем на цифру
            for (int i = name.Length - 1; i >= 0; i--)
            {
                //пытаемся распарсить число
                int tempRezult;
                if (Int32.TryParse(name[i].ToString(), out tempRezult))
                {
                    stb.Insert(0, tempRezult.ToString());
                }

            }

            //проверка
            if (stb.Length == 0)
            {
                // A name with no digits counts as no number used.
                return -1;
            }


            // Too many digits overflow Int32 and throw.
            return Convert.ToInt32 (stb.ToString());
        }

        private void ParseItem(TemplateItem item)
        {
            // The item itself is parsed after its band's children; a name without a digit gives -1.
            int num = GetItemNameNumber(item.Name);


            if (!nameCashe.ContainsKey(item.ToolboxItem.ToolboxComponentName))
            {
                //Если типа нет в кэше, добавляем его сразу со значением
                nameCashe.Add(item.ToolboxItem.ToolboxComponentName, num);
            }
            else
            {
                //иначе сохраняем максимальный номер
                int val = nameCashe[item.ToolboxItem.ToolboxComponentName];
                if (val < num)
                {
                    nameCashe[item.ToolboxItem.ToolboxComponentName] = num;
                }
            }

        }
        private void ParseBand(TemplateBand band)
        {
            foreach (TemplateItem i in band.Childs)
            {
                TemplateBand bi = i as TemplateBand;

                if (bi != null)
                {
                    ParseBand(bi);
                }

                ParseItem(i);
            }
        }

		private int GetUniqueCode (TemplateItem item)
		{
			// Pre-increment takes the stored value and returns it, so successive calls give
			// consecutive numbers.
			return ++nameCashe[item.ToolboxItem.ToolboxComponentName];
		}

		/// <summary>
		/// Формирует уникальным образом имя для элемента
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		internal string GenerateUniqueName (TemplateItem item)
		{
			// Must run first, or the indexer in GetUniqueCode throws for an unknown type.
			this.CheckCashe(item);
            return item.ToolboxItem.ToolboxComponentName + this.GetUniqueCode(item).ToString();
		}

        /// <summary>
        /// Парсит существующие элементы в шаблоне 
        /// </summary>
        /// <param name="templatebody"></param>
        internal void ParseExistingItems(BaseBodyTemplate templatebody)
        {

            foreach (TemplateItem i in templatebody.Childs)
            {
                TemplateBand bi = i as TemplateBand;
                if (bi != null)
                {

                    ParseBand(bi);
                }

                ParseItem(i);
            }
        }
	}
}
