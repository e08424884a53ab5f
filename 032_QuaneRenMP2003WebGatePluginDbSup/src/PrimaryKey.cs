/*
 * Represents a database primary key as a table name plus a map of field names to string values,
 * and gives it value semantics. The public constructor copies the given field map, so later
 * changes to the caller's dictionary leave the key unchanged. The == and != operators and both
 * Equals overloads all lead to the typed Equals. That method checks that the table name and the
 * field set match, and only then compares values. The hash uses the same parts, and Clone and
 * CloneTo copy them into a new or existing instance.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.DbSupport
{
    public class PrimaryKey: IEquatable<PrimaryKey>, ICloneable, IClonableTo<PrimaryKey>
    {
        private Dictionary<string, string> keyFields;
        private string tableName;

        public PrimaryKey(string eTableName, Dictionary<string,string> eKeyFields)
        {
            tableName = eTableName;
            keyFields = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in eKeyFields)
            {
                keyFields.Add(pair.Key, pair.Value);
            }
        }

        private PrimaryKey()
        {
            tableName = string.Empty;
            keyFields = new Dictionary<string, string>();
        }

        public string TableName
        {
            get { return tableName; }
        }

        public string this[string filedName]
        {
            get { return keyFields[filedName]; }
        }

        public string this[int index]
        {
            get
            {
                // Positions follow the dictionary's enumeration order, and the values are copied
                // into a new array on each call; an index outside 0..Count-1 throws.
                string[] values = new string[keyFields.Values.Count];
                keyFields.Values.CopyTo(values, 0);

                return values[index];
            }
        }

        public int Count
        {
            get { return keyFields.Keys.Count; }
        }

        /// <summary>
        /// Equal counts plus every field of key being present here mean both keys have exactly the
        /// same field names, because dictionary keys are unique.
        /// </summary>
        protected bool CompareKeysStructure(PrimaryKey key)
        {
            if (key.tableName != tableName)
                return false;

            if (key.keyFields.Keys.Count != keyFields.Keys.Count)
                return false;

            foreach (string fieldName in key.keyFields.Keys)
            {
                if (!keyFields.ContainsKey(fieldName))
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Must run only after CompareKeysStructure succeeds; otherwise a field missing here makes
        /// the lookup throw KeyNotFoundException.
        /// </summary>
        protected bool CompareKeysValues(PrimaryKey key)
        {
            foreach (string key_name in key.keyFields.Keys)
            {
                if (key.keyFields[key_name] != keyFields[key_name])
                    return false;
            }

            return true;
        }

        public static bool operator ==(PrimaryKey leftOperand, PrimaryKey rightOperand)
        {
            bool left_is_null = object.ReferenceEquals(leftOperand, null);
            bool right_is_null = object.ReferenceEquals(rightOperand, null);

            // Two null operands are equal, and one null operand is unequal, so Equals is only ever
            // called on a non-null left operand.
            if (left_is_null)
            {
                if (right_is_null)
                    return true;
            }

            if (left_is_null && !right_is_null
                || !left_is_null && right_is_null)
                return false;

            return leftOperand.Equals(rightOperand);
        }

        public static bool operator !=(PrimaryKey leftOperand, PrimaryKey rightOperand)
        {
            return !(leftOperand == rightOperand);
        }

        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, this))
                return true;

            PrimaryKey key = obj as PrimaryKey;

            if (object.ReferenceEquals(key, null))
                return false;

            return Equals(key);
        }

        public override int GetHashCode()
        {
            // XOR ignores enumeration order, so equal keys get equal hashes. For example, fields
            // {A:"1"} give H(table) ^ H("A") ^ H("1"), and a null value adds 0.
            int hash = tableName.GetHashCode();
            foreach (KeyValuePair<string, string> pair in keyFields)
            {
                hash ^= pair.Key.GetHashCode() ^ (pair.Value == null ? 0 : pair.Value.GetHashCode());
            }
            return hash;
        }

        #region IEquatable<PrimaryKey> Members

        public bool Equals(PrimaryKey other)
        {
            if (object.ReferenceEquals(other, null))
                return false;

            if (Object.ReferenceEquals(other, this))
                return true;

            if (!CompareKeysStructure(other))
                return false;

            return CompareKeysValues(other);
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The private constructor yields an empty key that CloneTo then fills.
            PrimaryKey res = new PrimaryKey();

            CloneTo(res);

            return res;
        }

        #endregion

        #region IClonableTo<PrimaryKey> Members

        public void CloneTo(PrimaryKey target)
        {
            // This goes through the overloaded == operator, which returns true here only when
            // target is null.
            if (target == null)
                throw new ArgumentNullException("target");

            target.tableName = tableName;
            // Clearing first makes the target hold exactly this key's fields, with no leftovers
            // from its previous contents.
            target.keyFields.Clear();
            foreach (string key in keyFields.Keys)
            {
                target.keyFields.Add(key, keyFields[key]);
            }
        }

        #endregion
    }
}
