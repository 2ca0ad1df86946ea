namespace Bank
{
	/// <summary>
	/// Selects the code whose coverage CodeCov reports: everything in Account.
	/// </summary>
	public aspect Coverage
	{
		action AccountCode() : within(Account);
	}
}
