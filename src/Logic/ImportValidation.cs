/*
 * Validates an order CSV step by step: the file exists and is not empty, the CSV format passes,
 * the rows load, then the header and every row are checked. Each failing step adds a message to
 * _checkResult and sets _cancelImport, and ValidateData returns both. The header check replaces
 * TypesList with the matched column types in file order, so the row checks can pair each field
 * with the type at the same position. ReturnFileData is meant to be read after ValidateData has
 * loaded the rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ImportRezerwacji.Entity;
using ImportRezerwacji.Helpers;
using SelroTro.ImportEksport;

namespace ImportRezerwacji.Logic
{
	public class ImportValidation
	{
		private string _filePath;

		private bool _cancelImport;

		private List<string> _checkResult;

		private List<string> _fileData = new List<string>();

		private OrderImportHelpers helpers = new OrderImportHelpers();

		public List<CSVTypDanych> TypesList { get; private set; }

		public ImportValidation()
		{
			_cancelImport = false;
			_checkResult = new List<string>();
			GetTypeList();
		}

		private bool CheckFile()
		{
			if (!File.Exists(_filePath))
			{
				_checkResult.Add("Plik nie istnieje.");
				_cancelImport = true;
				return false;
			}
			if (new FileInfo(_filePath).Length == 0)
			{
				_checkResult.Add("Plik jest pusty lub posiada zły format.");
				_cancelImport = true;
				return false;
			}
			_checkResult.Add("Plik - OK");
			return true;
		}

		private bool CheckFileFormat()
		{
			string result = CSVValid.SprawdzCSV(_filePath, true);
			if (result != "OK")
			{
				_checkResult.Add(result);
				_cancelImport = true;
				return false;
			}
			_checkResult.Add("Format CSV - OK");
			return true;
		}

		/// <summary>
		/// Quotes are removed and names are matched ignoring case. An unknown or missing required
		/// column sets the cancel flag, but checking goes on so that every problem is reported. For
		/// example, "prefiks;indeks;ilosc" leaves those three types in that order.
		/// </summary>
		private bool CheckFileHeader(string fileHeader)
		{
			string[] columns = fileHeader.Replace("\"", "").Split(';');
			List<CSVTypDanych> list = new List<CSVTypDanych>();
			foreach (string kol in columns)
			{
				bool found = false;
				foreach (CSVTypDanych type in TypesList)
				{
					if (type.etykieta.Equals(kol, StringComparison.InvariantCultureIgnoreCase))
					{
						list.Add(type);
						found = true;
						break;
					}
				}
				if (!found)
				{
					_checkResult.Add("Nierozpoznana nazwa kolumny: " + kol);
					_cancelImport = true;
				}
			}
			foreach (CSVTypDanych type in TypesList)
			{
				if (type.obow == CSVWymagalnosc.WYMAGANY)
				{
					bool found = false;
					foreach (string kol in columns)
					{
						if (type.etykieta.ToUpper() == kol.ToUpper())
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						_checkResult.Add("Brak obowiązkowej kolumny: " + type.etykieta.ToUpper());
						_cancelImport = true;
					}
				}
			}
			// Replaced even when the check fails; only recognised columns are kept.
			TypesList = list;
			if (_cancelImport)
			{
				return false;
			}
			// The first two matched columns must be PREFIKS then INDEKS.
			if (TypesList[0].etykieta.ToUpper() != "PREFIKS" || TypesList[1].etykieta.ToUpper() != "INDEKS")
			{
				_checkResult.Add("Pierwsze dwie kolumny powinny zawierać: prefiks;indeks");
				_cancelImport = true;
			}
			if (!_cancelImport)
			{
				_checkResult.Add("Analiza nagłówka = OK");
			}
			return !_cancelImport;
		}

		private bool CheckFileIsLoaded()
		{
			string fileData = helpers.GetFileData(_filePath, out _fileData);
			if (fileData != "OK")
			{
				_cancelImport = true;
				_checkResult.Add(fileData);
				return false;
			}
			_checkResult.Add("Odczyt pliku CSV - OK");
			return true;
		}

		private void CheckOrdersImportData()
		{
			if (!CheckFileIsLoaded())
			{
				return;
			}
			// Row 0 is checked as the header; a failed header stops all row checks.
			for (int line = 0; line < _fileData.Count; line++)
			{
				string item = _fileData[line];
				string[] fields = item.Split(';');
				// Row 0 is the header.
				if (line == 0)
				{
					if (!CheckFileHeader(item))
					{
						break;
					}
					continue;
				}
				// Rows are compared with the narrowed TypesList. The loop stops at the shorter of
				// the field count and the type count, so it never indexes past either.
				string message = helpers.CheckRowsFieldsEqual(line, fields.Length, TypesList.Count);
				AddCancel(message);
				for (int index = 0; index < fields.Length && index < TypesList.Count; index++)
				{
					AddCancel(helpers.CheckFieldData(fields[index], TypesList[index]));
				}
			}
		}

		private void GetTypeList()
		{
			TypesList = helpers.GetConfiguration(helpers.GetXmlSchema("OrderDefinition.xml"));
		}

		/// <summary>
		/// Any result other than "OK" is kept as a message and cancels the import.
		/// </summary>
		private void AddCancel(string cancel)
		{
			if (cancel != "OK")
			{
				_checkResult.Add(cancel);
				_cancelImport = true;
			}
		}

		public KeyValuePair<bool, string[]> ValidateData(string filePath)
		{
			// Resetting the state lets one instance validate several files. TypesList is reloaded
			// because an earlier header check narrowed it.
			_checkResult.Clear();
			_cancelImport = false;
			GetTypeList();
			_filePath = filePath;
			if (!CheckFile())
			{
				// An early return skips loading, so _fileData keeps whatever it held before.
				return new KeyValuePair<bool, string[]>(_cancelImport, _checkResult.ToArray());
			}
			if (!CheckFileFormat())
			{
				return new KeyValuePair<bool, string[]>(_cancelImport, _checkResult.ToArray());
			}
			CheckOrdersImportData();
			return new KeyValuePair<bool, string[]>(_cancelImport, _checkResult.ToArray());
		}

		public List<string> ReturnFileData()
		{
			return _fileData;
		}
	}
}
