/*
 * Resolves the contractors for an order's NIP. Contractor ids already stored for that NIP are
 * looked up first. When there are none, an API client is asked for firm data by NIP, and its
 * callback saves a new contractor and leaves the new id in _contrId. GetContractor sets _nip and
 * _contrId before that lookup and reads _contrId after it, so those fields are shared with the
 * callback. It also loads the contractor whose id is kept in the "techniczny_rezimp_id" setting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ImportRezerwacji.Entity;
using SelroTro.Kontrahenci;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Ogolne.ClientAPI.Domain;
using SelroTro.Zwrotnica;

namespace ImportRezerwacji.Helpers
{
	public class ContractorServiceHelper
	{
		private Task GetContractorTask;

		private string _nip;

		private int _contrId;

		private FmDodajEdytujKontr FmAddContractor;

		private readonly object locker = new object();

		public ContractorServiceHelper()
		{
		}

		private void GetContractorFromNip(string nip)
		{
			GetContractorTask = null;
			if (GetContractorTask == null || (GetContractorTask != null && GetContractorTask.IsCompleted))
			{
				ApiClient client = new ApiClient();
				GetContractorTask = Task.Factory.StartNew(delegate
				{
					client.GetFirmRequestAsync(nip, CallBackRequestNip, CallBackRequestError);
				});
				Task.WaitAll(GetContractorTask);
			}
		}

		private void CallBackRequestError(string error)
		{
		}

		/// <summary>
		/// Null firm data leaves _contrId as GetContractor reset it, so the result becomes
		/// CantFind.
		/// </summary>
		private void CallBackRequestNip(FirmBir firmBir)
		{
			if (firmBir != null)
			{
				FmAddContractor = new FmDodajEdytujKontr(0, false, 0m, false);
				FmAddContractor.SetFirmBir(firmBir, _nip);
				_contrId = FmAddContractor.SaveNewContractor();
			}
		}

		/// <summary>
		/// Known ids give Exists with every contractor that loads; ids that load as null are
		/// dropped, so the list can be empty. Otherwise the result is New, CantFind or NotSaved,
		/// decided after the remote lookup.
		/// </summary>
		public KeyValuePair<ContractorType, List<CLKontrahent>> GetContractor(string nip)
		{
			// CallBackRequestNip passes _nip when it saves a new contractor, so it must be set
			// before GetContractorFromNip runs.
			_nip = nip;
			CLKontrahent contractor = new CLKontrahent();
			List<CLKontrahent> contractors = new List<CLKontrahent>();
			int[] contractorsIdByNip = new ZWKontrahent().GetContractorsIdByNip(nip, true);
			if (contractorsIdByNip.Length == 0)
			{
				// Reset so an id left by an earlier call is not read as a save; zero after the
				// lookup gives CantFind.
				_contrId = 0;
				GetContractorFromNip(nip);
				if (_contrId == 0)
				{
					return new KeyValuePair<ContractorType, List<CLKontrahent>>(ContractorType.CantFind, null);
				}
				contractor = CLKontrahent.ZaladujKontrahenta(_contrId);
				if (contractor == null)
				{
					return new KeyValuePair<ContractorType, List<CLKontrahent>>(ContractorType.NotSaved, null);
				}
				contractors.Add(contractor);
				return new KeyValuePair<ContractorType, List<CLKontrahent>>(ContractorType.New, contractors);
			}
			contractorsIdByNip.ToList().ForEach(delegate(int id)
			{
				contractor = CLKontrahent.ZaladujKontrahenta(id);
				if (contractor != null)
				{
					contractors.Add(contractor);
				}
			});
			return new KeyValuePair<ContractorType, List<CLKontrahent>>(ContractorType.Exists, contractors);
		}

		/// <summary>
		/// Any exception while reading the setting, converting it or loading the contractor gives
		/// null.
		/// </summary>
		public CLKontrahent GetTechnicalContractor()
		{
			try
			{
				return CLKontrahent.ZaladujKontrahenta(new ZWInne().OdczytajWartoscUstawienia("techniczny_rezimp_id").ToInt());
			}
			catch
			{
				return null;
			}
		}
	}
}
