/*
 * Writes a Company entity into a single-row DataTable whose schema is built once in the static
 * constructor and copied for each call. Unset nullable and reference-typed fields become DBNull,
 * the PayVAT flag becomes 1 or 0, and the caller supplies the delete-flag value.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Entities;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    /// <summary>
    /// Maps Company info into a DataTable.
    /// </summary>
    public static class CompanyDataMapper
    {
        /// <summary>
        /// Schema-only template holding the company columns plus update-number and delete-flag;
        /// CreateTable works on copies, so this instance stays empty.
        /// </summary>
        private static DataTable companyTable;

        /// <summary>
        /// Runs once before first use; the column order set here is the column order of every table
        /// CreateTable returns.
        /// </summary>
        static CompanyDataMapper()
        {
            companyTable = new DataTable(SyncConst.Company.TableName);
            companyTable.Columns.Add(SyncConst.Company.CompanyID, typeof(Int32));
            companyTable.Columns.Add(SyncConst.Company.CompanyGrpID, typeof(Int32));
            companyTable.Columns.Add(SyncConst.Company.PurchPrcLevelID, typeof(Int32));
            companyTable.Columns.Add(SyncConst.Company.CompanyName, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.CompanySName, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.CertificateNum, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.MailAddr, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.JuridicalAddr, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.Phones, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.RegistryNum, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.TaxIdentNum, typeof(String));
            companyTable.Columns.Add(SyncConst.Company.PayVAT, typeof(Int32));
            companyTable.Columns.Add(SyncConst.UpdateNumField, typeof(Int32));
            companyTable.Columns.Add(SyncConst.DelFlagField, typeof(Int32));
        }

        /// <summary>
        /// Creates DataTable with a single DataRow with data that corresponds to given <paramref name="company"/>.
        /// </summary>
        /// <param name="company">Source Company.</param>
        /// <param name="delflag">DelFlag value.</param>
        /// <returns>DataTable with a single DataRow with Company info.</returns>
        public static DataTable CreateTable(Company company, Int32 delflag)
        {
            // A null company throws ArgumentNullException before any table is created.
            if (company == null) { throw new ArgumentNullException("company"); }

            // Copy gives each caller its own table with the template's columns and no rows, so
            // results from separate calls share no state.
            DataTable resultTable = companyTable.Copy();
            DataRow row = resultTable.NewRow();

            row[SyncConst.Company.CompanyID] = company.DbId;
            row[SyncConst.Company.CompanyGrpID] = company.GroupId;

            // An unset purchase price level becomes DBNull; when it is set, boxing the nullable
            // stores its Int32 value.
            if (company.PurchPrcLevel.HasValue)
            {
                row[SyncConst.Company.PurchPrcLevelID] = company.PurchPrcLevel;
            }
            else
            {
                row[SyncConst.Company.PurchPrcLevelID] = DBNull.Value;
            }
            row[SyncConst.Company.CompanyName] = company.Name;
            // Each optional text field follows the same rule: a null reference becomes DBNull,
            // while an empty string is stored as an empty string.
            if (company.SName != null)
            {
                row[SyncConst.Company.CompanySName] = company.SName;
            }
            else
            {
                row[SyncConst.Company.CompanySName] = DBNull.Value;
            }
            if (company.CertificateNumber != null)
            {
                row[SyncConst.Company.CertificateNum] = company.CertificateNumber;
            }
            else
            {
                row[SyncConst.Company.CertificateNum] = DBNull.Value;
            }
            if (company.MailAddress != null)
            {
                row[SyncConst.Company.MailAddr] = company.MailAddress;
            }
            else
            {
                row[SyncConst.Company.MailAddr] = DBNull.Value;
            }
            if (company.JuridicalAddress != null)
            {
                row[SyncConst.Company.JuridicalAddr] = company.JuridicalAddress;
            }
            else
            {
                row[SyncConst.Company.JuridicalAddr] = DBNull.Value;
            }
            if (company.Phones != null)
            {
                row[SyncConst.Company.Phones] = company.Phones;
            }
            else
            {
                row[SyncConst.Company.Phones] = DBNull.Value;
            }
            if (company.RegistryNumber != null)
            {
                row[SyncConst.Company.RegistryNum] = company.RegistryNumber;
            }
            else
            {
                row[SyncConst.Company.RegistryNum] = DBNull.Value;
            }
            if (company.TaxNumber != null)
            {
                row[SyncConst.Company.TaxIdentNum] = company.TaxNumber;
            }
            else
            {
                row[SyncConst.Company.TaxIdentNum] = DBNull.Value;
            }
            // PayVAT is stored as 1 or 0 because the column is typed Int32.
            row[SyncConst.Company.PayVAT] = company.PayVAT ? 1 : 0;

            // UpdateNumber is copied from the entity, whereas the delete flag comes from the
            // caller's delflag argument.
            row[SyncConst.UpdateNumField] = company.UpdateNumber;
            row[SyncConst.DelFlagField] = delflag;

            // The row is built detached and added last, so the returned table holds exactly one
            // row.
            resultTable.Rows.Add(row);

            return resultTable;
        }
    }
}
