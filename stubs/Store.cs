// Stand-in for the app store: every purchase is answered unpaid, unless a test's own call makes
// it answer paid.
public static class Store
{
	static bool answerPaid;

	/// <summary>
	/// For tests only.
	/// </summary>
	public static void AnswerPaid(bool paid)
	{
		answerPaid = paid;
	}

	public static bool Buy(string productId)
	{
		return answerPaid;
	}
}
