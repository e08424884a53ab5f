/*
 * Turns an int-to-string dictionary into a list of FormExtData, one entry per pair, in the
 * dictionary's enumeration order.
 */
using System;
using System.Collections.Generic;
using Dto = QuaneRen.CashDesk.WebService.Environment.Domain;

namespace QuaneRen.CashDesk.WebService.Environment.Mapping
{
    public static class FormExtDataMapper
    {
        public static List<Dto.FormExtData> GetDto(Dictionary<int, string> data)
        {
            // Null input gives null, while an empty dictionary gives an empty list.
            if (data == null)
            {
                return null;
            }

            List<Dto.FormExtData> result = new List<Dto.FormExtData>();
            foreach (KeyValuePair<int, string> item in data)
            {
                result.Add(new Dto.FormExtData(item.Key, item.Value));
            }

            return result;
        }
    }
}
