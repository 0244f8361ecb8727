/*
 * Records a resource change (the wealth type, the delta, the resulting balance and a transaction
 * description) as JSON tagged "TransactionReport". ReportConsume needs The.setup.levelOfStatistic
 * of at least 2 and statisticEnabled true; then it builds the record through the constructor that
 * passes "transaction" to GameStat, adds it to StatisticCollector and calls Apply.
 */
using Boomlagoon.JSON;

public class TransactionReport : GameStat {
	public string wealthType;
	public int delta;
	public int balance;
	public string txDesc;

	public TransactionReport() { }

	public TransactionReport(WealthType wType, int delta, int balance, string txDesc)
		: base("transaction") {
		// wealthType keeps the ToString text of the argument, and ReportConsume likewise passes
		// the ToString text of its transaction type as txDesc.
		this.wealthType = wType.ToString();
		this.delta = delta;
		this.balance = balance;
		this.txDesc = txDesc;
	}

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "TransactionReport");
		if (wealthType != null) {
			json.Add("wealthType", wealthType);
		}
		if (delta != 0) {
			json.Add("delta", delta);
		}
		if (balance != 0) {
			json.Add("balance", balance);
		}
		if (txDesc != null) {
			json.Add("txDesc", txDesc);
		}
		if (evnt != null) {
			json.Add("evnt", evnt);
		}
		if (levelName != null) {
			json.Add("levelName", levelName);
		}
		if (time != 0.0) {
			json.Add("time", time);
		}
		if (date != null) {
			json.Add("date", date);
		}
		if (sceneTime != 0.0) {
			json.Add("sceneTime", sceneTime);
		}
		if (platform != null) {
			json.Add("platform", platform);
		}
		if (rubies != 0) {
			json.Add("rubies", rubies);
		}
		return json;
	}

	public static void ReportConsume(WealthType resourceType, int delta, int balance, TransactionType txType) {
		// With levelOfStatistic 1 this report is skipped while SaveInfo and SignatureWrong are
		// still recorded.
		if (The.setup.levelOfStatistic < 2)
			return;

		if (The.setup.statisticEnabled) {
			StatisticCollector.Add(new TransactionReport(resourceType, delta, balance, txType.ToString()));
			StatisticCollector.Apply();
		}
	}
}
