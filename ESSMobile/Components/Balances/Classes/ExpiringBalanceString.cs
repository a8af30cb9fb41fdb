/*
 * Pairs an expiry date with an amount, both kept as text.
 */
#region Using Statements


#endregion

namespace ESSMobile.Components.Balances.Classes
{
	public class ExpiringBalanceString
	{
		public string ExpireDate { get; set; }
		public string Amount { get; set; }
	}
}
