/*
 * Keeps an ordered list of license provider entries in which no two share an entry ID. Add and the
 * index setter enforce that uniqueness by throwing ArgumentException. Lookups and deletes do
 * linear scans by ID, and GetLicProviders filters the entries by system ID. Enumeration walks the
 * list by index at call time.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace QuaneRen.Globals.License
{
    public class LicProviderEntryCollection : System.Collections.IEnumerable
    {
        private List<LicProviderEntry> providerList = new List<LicProviderEntry>();
        public LicProviderEntryCollection()
        {
        }

        #region IEnumerable Members

        /// <summary>
        /// Yields items by index during iteration. Removing items while enumerating therefore does
        /// not throw as a List enumerator would, but later entries shift down and can be skipped.
        /// </summary>
        public IEnumerator GetEnumerator()
        {

            for (int i = 0; i < this.providerList.Count; i++)
            {
                yield return this.providerList[i];
            }

        }
        #endregion
        public void Add(LicProviderEntry provider)
        {
            // The duplicate check looks at EntryID alone, so two distinct objects with the same ID
            // count as the same entry.
            if (Exists(provider))
            {
                throw new ArgumentException(String.Format(CultureStrings.LicProviderEntryAlreadyExists, provider.EntryID));
            }
            providerList.Add(provider);

        }

        public bool Exists(Guid entryID)
        {
            foreach (LicProviderEntry p in providerList)
            {
                if (p.EntryID == entryID)
                {
                    return true;
                }
            }

            return false;

        }

        public bool Exists(LicProviderEntry provider)
        {
            return Exists(provider.EntryID);
        }
        public void Clear()
        {
            providerList.Clear();
        }

        public int Count
        {
            get { return this.providerList.Count; }

        }

        /// <summary>
        /// Removes only the first match and does nothing when the ID is absent. Because Add and the
        /// setter keep IDs unique, the first match is the only one.
        /// </summary>
        public void Delete(Guid entryID)
        {
            for (int i = 0; i < providerList.Count; i++)
            {
                if (entryID == providerList[i].EntryID)
                {
                    providerList.RemoveAt(i);
                    break;
                }
            }
        }
        public void Delete(LicProviderEntry provider)
        {
            this.Delete(provider.EntryID);
        }
        public LicProviderEntry GetByEntryID(Guid entryID)
        {
            for (int i = 0; i < providerList.Count; i++)
            {
                if (entryID == providerList[i].EntryID)
                {
                    return providerList[i];
                }
            }
            // Unlike Delete, a missing ID is an error here rather than a silent no-op.
            throw new ArgumentException(String.Format(CultureStrings.LicProviderEntryNotFound, entryID));
        }

        public LicProviderEntry this[int index]
        {
            get
            {
                return (LicProviderEntry)providerList[index];
            }
            set
            {
                // Replacing the entry at index with one that has the same ID is allowed, but an ID
                // held at any other position throws, which keeps IDs unique. Example: with IDs
                // [A,B], setting index 0 to B throws, while setting index 1 to B succeeds.
                for (int i = 0; i < providerList.Count; i++)
                {
                    if (value.EntryID == providerList[i].EntryID)
                    {
                        if (i == index)
                        {
                            break;
                        }
                        else
                        {
                            throw new ArgumentException(String.Format(CultureStrings.LicProviderEntryAlreadyExists, value.EntryID));
                        }
                    }
                }
                providerList[index] = value;
            }
        }

        public LicProviderEntry[] ToArray()
        {
            return providerList.ToArray();
        }

        /// <summary>
        /// Matches keep list order. The inner scan skips any entry whose EntryID is already in the
        /// result, so each ID appears at most once in the returned array.
        /// </summary>
        public LicProviderEntry[] GetLicProviders(Guid systemID)
        {
            List<LicProviderEntry> list = new List<LicProviderEntry>();

            foreach (LicProviderEntry licProvider in this.providerList)
            {
                if (systemID == licProvider.SystemID)
                {
                    bool entryExists = false;
                    foreach (LicProviderEntry existLicProvider in list)
                    {
                        if (existLicProvider.EntryID == licProvider.EntryID)
                        {
                            entryExists = true;
                            break;
                        }
                    }

                    if (!entryExists)
                    {
                        list.Add(licProvider);
                    }

                }

            }

            return list.ToArray();

        }

    }
}
