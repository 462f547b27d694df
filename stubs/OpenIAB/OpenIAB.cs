// Stand-in for the OpenIAB in-app billing plugin: purchases fail unless Pays is set.
using System;

namespace OnePF
{
	public class Options
	{
	}

	public class Purchase
	{
		public string Sku, DeveloperPayload;
	}

	public static class OpenIABEventManager
	{
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;

		internal static void Answer(string sku, string payload)
		{
			if (OpenIAB.Pays)
			{
				if (purchaseSucceededEvent != null) purchaseSucceededEvent(new Purchase { Sku = sku, DeveloperPayload = payload });
			}
			else if (purchaseFailedEvent != null) purchaseFailedEvent(6, "Purchase of " + sku + " was not paid");
		}
	}

	public static class OpenIAB
	{
		public static bool Pays;

		public static void init(Options options)
		{
		}

		/// <summary>
		/// Fires the result event before returning; real OpenIAB answers later, after the store's
		/// purchase flow.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload = "")
		{
			OpenIABEventManager.Answer(sku, developerPayload);
		}
	}
}
