/*
 * Validates an order CSV file, turns accepted rows into orders and books each order's articles
 * into a sales basket. GetImportData stores the validation outcome in validateResult, which
 * GetImportResults then returns, so the messages always belong to the latest file. BookOrder
 * returns text lines that start with a header line. Each problem line is built by CreateLine in
 * semicolon-separated form, and "Rezerwacja OK" is added when no line was added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ImportRezerwacji.Entity;
using SelroTro.ObiektyDanych;
using SelroTro.Zwrotnica;

namespace ImportRezerwacji.Logic
{
	public class ImportService
	{
		private ImportValidation importValidation;

		private KeyValuePair<bool, string[]> validateResult;

		private List<string> data;

		public ImportService()
		{
			importValidation = new ImportValidation();
		}

		public List<ImportOrderRow> GetImportData(string filePath)
		{
			if (!GetFileData(filePath))
			{
				return null;
			}
			return new ImportOrderRow().GetImportOrders(data);
		}

		/// <summary>
		/// validateResult.Key is the cancel flag, so true means the file failed. On failure data is
		/// not reloaded and GetImportData returns null.
		/// </summary>
		private bool GetFileData(string filePath)
		{
			validateResult = importValidation.ValidateData(filePath);
			if (validateResult.Key)
			{
				return false;
			}
			data = importValidation.ReturnFileData();
			return true;
		}

		/// <summary>
		/// Before any GetImportData call validateResult is default, so this returns null.
		/// </summary>
		public string[] GetImportResults()
		{
			return validateResult.Value;
		}

		/// <summary>
		/// contractorNumber indexes importOrder.Contractors. The contractor's Nr_waluty selects the
		/// export rate and is passed on as the country id.
		/// </summary>
		internal List<string> BookOrder(ImportOrder importOrder, int contractorNumber, bool waiting, bool lost, bool noAction, int depotNr)
		{
			// Cloned because the culture's format may be read-only. With "." as separator, "2.50"
			// parses as 2.5 whatever the installed culture.
			NumberFormatInfo numberFormatInfo = (NumberFormatInfo)CultureInfo.InstalledUICulture.NumberFormat.Clone();
			numberFormatInfo.NumberDecimalSeparator = ".";
			CLKontrahent contractor = importOrder.Contractors[contractorNumber];
			int kraj_id = contractor.Nr_waluty;
			string uwagi = importOrder.Remarks;
			// The lookup is outside the per-article try, so a missing rate for kraj_id throws out
			// of BookOrder instead of producing a line.
			decimal kurs_akt_eksp = KursExportowy.ZwrocKursyExportowe()[kraj_id];
			int kursy_id = KursExportowy.TabelaId;
			bool blokada = contractor.OdblokowanyGotowka;
			List<string> list = new List<string> { "---== Wynik rezerwacji ==---" };
			ZWSprzedaz sales = new ZWSprzedaz();
			// Passed by ref to every basket call, so any value the sales layer writes carries over
			// to the next article.
			int number = 0;
			foreach (ArticleImport article in importOrder.Articles)
			{
				string prefix = article.Prefix.ToUpper();
				string index = article.Index.ToUpper();
				try
				{
					decimal quantity = article.Quantity;
					// Zero or negative quantities are skipped without any line.
					if (quantity <= 0m)
					{
						continue;
					}
					string nazwa = article.Name.ToUpper();
					decimal cena_jedn = article.Price;
					decimal discount = 0m;
					string destiny = importOrder.Destiny;
					int odbiorca_id = contractor.Kontr_id;
					string[] bookingResult = sales.ImportujArtykulDoKoszyka(prefix, index, quantity, nazwa, cena_jedn, discount, destiny, CLUzytkownik.Uzytkownik.Uzyt_id, contractor.Kontr_id, odbiorca_id, kurs_akt_eksp, kraj_id, depotNr, kursy_id, waiting, lost, blokada, ref number, false, uwagi);
					if (bookingResult == null)
					{
						continue;
					}
					// The first character of the first result string picks the outcome. 'B'
					// returns at once, with no trailing empty line and no "Rezerwacja OK". The
					// other letter codes add a line and move to the next article.
					if (bookingResult[0][0] == 'B')
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Wystąpił nieoczekiwany błąd. Skontaktuj sie z administratoren");
						return list;
					}
					if (bookingResult[0][0] == 'R')
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + "; Nie znaleziono kartoteki artykułu");
						continue;
					}
					if (bookingResult[0][0] == 'K')
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Regeneracje dodawane są automatycznie");
						continue;
					}
					if (bookingResult[0][0] == 'E')
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Na RZ reklamowe można dodać tylko towary reklamowe");
						continue;
					}
					if (bookingResult[0][0] == 'F')
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Towar reklamowy można dodać tylko na RZ reklamowe ");
						continue;
					}
					if (bookingResult[0][0] == 'T')
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";0;Towar sprzedawany wyłącznie na fakturę ");
						continue;
					}
					// Otherwise the string is pipe-separated. For example "5|3.00|7" gives a
					// booked quantity of 3. The discarded int.Parse calls still throw on
					// non-integer fields, which lands in the catch.
					string[] fields = bookingResult[0].Split('|');
					int.Parse(fields[0]);
					// A failed parse leaves bookedQuantity at 0.
					decimal.TryParse(fields[1], NumberStyles.Any, numberFormatInfo, out var bookedQuantity);
					int.Parse(fields[2]);
					// Two more fields name a substitute article. From here on, prefix and index
					// refer to it, including in the catch line.
					if (fields.Length > 3)
					{
						list.Add(prefix + ";" + index + ";;;Zastępnik: " + fields[3] + fields[4]);
						prefix = fields[3];
						index = fields[4];
					}
					// A first field starting with '0' always reports a shortage. Otherwise, with
					// 10 requested, 6 booked reports a shortage, 12 reports a top-up, and 10 adds
					// nothing.
					if (fields[0][0] != '0')
					{
						if (bookedQuantity < quantity)
						{
							list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Brak wystarczającej ilości artykułu");
						}
						if (bookedQuantity > quantity)
						{
							list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Uzupełniono do ilości sprzedażnej");
						}
					}
					else
					{
						list.Add(CreateLine(article, uwagi, destiny, importOrder.Nip) + ";Brak wystarczającej ilości artykułu");
					}
				}
				catch
				{
					// Any exception for one article becomes this line, and booking goes on with
					// the next article.
					list.Add(prefix + ";" + index + ";0;0;Prawdopodobny błąd konwersji");
				}
			}
			// Count 1 means only the header line was added.
			if (list.Count == 1)
			{
				list.Add("Rezerwacja OK");
			}
			list.Add("");
			return list;
		}

		internal string CreateLine(ArticleImport article, string remarks, string destiny, string nip)
		{
			// Price and quantity use the current culture's formatting, and a null NIP becomes an
			// empty last field.
			return $"{article.Prefix};{article.Index};{article.Price};{article.Quantity};{remarks};{destiny};{nip ?? ""}";
		}
	}
}
