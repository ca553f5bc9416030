/*
 * Helper routines for a CSV order import. They load a field configuration from an embedded XML
 * resource, read the file's lines, check each field against its declared type, length and
 * obligation, and ask the user for a file or a contractor through dialogs. GetXmlSchema loads the
 * resource, and GetConfiguration turns its first table into CSVTypDanych descriptors and rejects
 * bad declarations. CheckRowsFieldsEqual and CheckFieldData then apply those descriptors to each
 * record. Validation methods return "OK" on success and a Polish message otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SelroTro.ImportEksport;
using SelroTro.Kontrahenci;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;
using ImportRezerwacji.Entity;

namespace ImportRezerwacji.Helpers
{
    class OrderImportHelpers
    {
        /// <summary>
        /// Each row of the first DataSet table needs at least eight columns, and columns 4 to 7 are
        /// parsed as integers. The last constructor argument is always null. Any read or parse
        /// failure is rethrown as a general Exception with the original message appended.
        /// </summary>
        internal List<CSVTypDanych> GetConfiguration(XmlDocument xmlDoc)
        {
            List<CSVTypDanych> retList = new List<CSVTypDanych>();
            try
            {
                //Create Dataset to read Xml
                DataSet ds = new DataSet();
                XmlNodeReader xnr = new XmlNodeReader(xmlDoc);
                ds.ReadXml(xnr);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string domyslna = null;
                    retList.Add(new CSVTypDanych(
                                row[0].ToString(),
                                row[1].ToString(),
                                row[2].ToString(),
                                row[3].ToString(),
                                int.Parse(row[4].ToString()),
                                int.Parse(row[5].ToString()),
                                int.Parse(row[6].ToString()),
                                int.Parse(row[7].ToString()),
                                domyslna));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Wystapił problem z odczytem konfiguracji." + Environment.NewLine + ex.Message);
            }
            // These checks run after the try block, so their exceptions are not wrapped. obow must
            // be exactly 0 or 1.
            foreach (CSVTypDanych patt in retList)
            {
                if (patt.obow != 0 && patt.obow != 1)
                {
                    throw new Exception("Plik zawiera niewłaściwą deklarację obligatoryjności pola");
                }
                // Only these three type names are accepted; CheckFieldData later validates each of
                // them.
                if (patt.typ != "int" && patt.typ != "decimal" && patt.typ != "string")
                {
                    throw new Exception("Plik zawiera niewłaściwą deklarację typu");
                }
            }

            return retList;
        }

        internal XmlDocument GetXmlSchema(string nazwa)
        {
            XmlDocument document = null;
            try
            {
                // The resource name is the fixed namespace prefix plus nazwa, taken from the
                // assembly holding FmImportEksport. An unknown name gives a null stream, and Load
                // then throws, which surfaces as the wrapped exception.
                using (Stream stream = Assembly.GetAssembly(typeof(FmImportEksport)).GetManifestResourceStream("SelroTro.ImportEksport." + nazwa))
                {
                    document = new XmlDocument();
                    document.Load(stream);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Wystapił problem z odczytem konfiguracji." + Environment.NewLine + ex.Message);
            }
            return document;
        }
        /// <summary>
        /// Trailing whitespace is trimmed from each line, and blank lines are kept as empty
        /// strings. On any exception dataList is null and an error message is returned instead of
        /// "OK".
        /// </summary>
        internal string GetFileData(string filePath, out List<string> dataList)
        {
            var returnList = new List<string>();
            try
            {
                using (StreamReader readStream = new StreamReader(filePath))
                {
                    while (!readStream.EndOfStream)
                    {
                        string line = readStream.ReadLine().TrimEnd();
                        returnList.Add(line);
                    }
                }
                dataList = returnList;
                return "OK";
            }
            catch
            {
                dataList = null;
                return "Wystąpił błąd podczas odczytu pliku.";
            }
        }
        internal string CheckRowsFieldsEqual(int dataRow, int dataRowCount, int patternCount)
        {
            if (dataRowCount > patternCount)
                return string.Format("Linia nr {0} : Zbyt Duża liczba pól w rekordzie.", dataRow);
            if (dataRowCount < patternCount)
                return string.Format("Linia nr {0} : Zbyt Mała liczba pól w rekordzie.", dataRow);
            return "OK";
        }

        /// <summary>
        /// For any other type an empty string is returned, not "OK", so callers comparing with "OK"
        /// see it as a failure.
        /// </summary>
        internal string CheckFieldData(string field, CSVTypDanych dataType)
        {
            switch (dataType.typ)
            {
                case "string":
                return CheckString(field, dataType);
                case "decimal":
                return CheckDecimal(field, dataType);
                case "int":
                return IsInteger(field) ? "OK" : "Pole " + dataType.etykieta + " posiada błędną wartość";
                default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure wins. An empty optional value skips the
        /// emptiness error, but a null value throws at data.Length. The NIP label match is
        /// case-sensitive, and its trimmed length must equal znaki exactly and parse as Int64, so
        /// with znaki 10 the value "123" fails. DOCELOWO is matched case-insensitively, and
        /// anything other than F or G fails, even when the value is empty and optional.
        /// </summary>
        private string CheckString(string data, CSVTypDanych dataType)
        {
            if (string.IsNullOrEmpty(data) && dataType.obow == 1)
            {
                return "Pole " + dataType.etykieta + " nie może być puste";
            }
            if (data.Length > dataType.znaki)
            {
                return string.Format("Pole {0} jest za długie. Maksymalna długość: {1}", dataType.etykieta, dataType.znaki);
            }
            if (dataType.etykieta == "NIP" && !String.IsNullOrEmpty(data))
            {
                if (data.Trim().Length != dataType.znaki || !IsInteger(data))
                {
                    return "Pole NIP posiada błędną wartość";
                }
            }
            if (dataType.etykieta.ToUpper() == "DOCELOWO" && data != "F" && data != "G")
            {
                return "Pole " + dataType.etykieta + " może zawierać tylko litery (\"F\"-> Faktura lub \"G\"-> Paragon)";
            }
            return "OK";
        }

        /// <summary>
        /// An empty optional value still fails, because IsDecimal rejects empty text.
        /// </summary>
        private string CheckDecimal(string data, CSVTypDanych dataType)
        {
            if ((String.IsNullOrEmpty(data)) && dataType.obow == 1)
            {
                return "Pole " + dataType.etykieta + " nie może być puste";
            }
            if (!IsDecimal(data))
            {
                return "Pole " + dataType.etykieta + " posiada błędną wartość";
            }
            return "OK";
        }

        private bool IsInteger(string number)
        {
            Int64 result;
            return Int64.TryParse(number, out result);
        }

        private bool IsDecimal(string number)
        {
            decimal result;
            return decimal.TryParse(number, out result);
        }

        /// <summary>
        /// The chosen path is returned only if the file exists; a cancelled dialog or a missing
        /// file gives an empty string.
        /// </summary>
        internal string GetFilePath()
        {
            var dialog = new OpenFileDialog();
            dialog.InitialDirectory = Application.ExecutablePath;
            dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string file = dialog.FileName;
                if (File.Exists(file))
                    return file;
            }
            return "";
        }

        /// <summary>
        /// The contractor picked in the dialog is reloaded by its id through ZaladujKontrahenta.
        /// Any dialog result other than OK returns null, and the form is disposed after the result
        /// is read.
        /// </summary>
        internal CLKontrahent GetContractor()
        {
            var contrForm = new FmWyborKontr(0);
            CLKontrahent result = null;
            contrForm.ShowDialog();
            if (contrForm.DialogResult == DialogResult.OK)
            {
                result = CLKontrahent.ZaladujKontrahenta(contrForm.ZwrocWybranegoKontrahenta().Kontr_id, 0, true);
            }
            contrForm.Dispose();

            return result;
        }


        /// <summary>
        /// The name comes from ZWArtykul.GetArticleName, and the discount always starts at zero.
        /// </summary>
        internal ArticleImport GetArticle(string prefix, string index, decimal quantity, decimal price)
        {
            string name = new ZWArtykul().GetArticleName(prefix, index);
            ArticleImport result = new ArticleImport
            {
                Prefix = prefix,
                Index = index,
                Quantity = quantity,
                Price = price,
                Name = name,
                Discount = 0
            };
            return result;
        }
    }
}
