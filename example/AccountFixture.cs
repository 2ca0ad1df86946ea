using NUnit.Framework;

namespace Bank
{
	/// <summary>
	/// Exercises deposits only, so the interest code stays uncovered.
	/// </summary>
	[TestFixture]
	public class AccountFixture
	{
		[Test]
		public void DepositAddsToBalance()
		{
			Account account = new Account();
			Assert.AreEqual(5, account.Deposit(5));
			Assert.AreEqual(5, account.Deposit(-1));
		}
	}
}
