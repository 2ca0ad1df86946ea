namespace Bank
{
	/// <summary>
	/// The class under test: a balance with deposits and yearly interest.
	/// </summary>
	public class Account
	{
		private int balance;

		public int Deposit(int amount)
		{
			if (amount > 0)
			{
				balance = balance + amount;
			}
			return balance;
		}

		public int AddInterest(int years)
		{
			for (int i = 0; i < years; i++)
			{
				balance = balance + balance / 10;
			}
			return balance;
		}
	}
}
