/*
 * Records five strings about a web request (an outsig value, the request URL, a text, a hex string
 * and a response header) and passes "signature_wrong" to the GameStat constructor.
 * SendSignatureWrong applies the same gate as SaveInfo: nothing happens when levelOfStatistic is
 * below 1 or statisticEnabled is false, otherwise the object is added to StatisticCollector and
 * Apply is called. SerializeJson leaves out every null string.
 */
using UnityEngine;
using Boomlagoon.JSON;

public class SignatureWrong : GameStat {
	public string outsig;
	public string requestUrl;
	public string text;
	public string byteArrayToHexString;
	public string responseHeader;

	public SignatureWrong() {
	}

	public SignatureWrong(string outsig, string requestUrl, string text, string byteArrayToHexString, string responseHeader)
		: base("signature_wrong") {
		this.outsig = outsig;
		this.requestUrl = requestUrl;
		this.text = text;
		this.byteArrayToHexString = byteArrayToHexString;
		this.responseHeader = responseHeader;
	}

	public override string Serialize() {
		return this.SerializeJson().ToString();
	}

	public override JsonObject SerializeJson() {
		JsonObject json = new JsonObject();
		json.Add("_t", "SignatureWrong");
		if (outsig != null) {
			json.Add("outsig", outsig);
		}
		if (requestUrl != null) {
			json.Add("requestUrl", requestUrl);
		}
		if (text != null) {
			json.Add("text", text);
		}
		if (byteArrayToHexString != null) {
			json.Add("byteArrayToHexString", byteArrayToHexString);
		}
		if (responseHeader != null) {
			json.Add("responseHeader", responseHeader);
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

	/// <summary>
	/// The url argument is stored in requestUrl; all five strings are kept whole, so long response
	/// text or headers go into the JSON without shortening.
	/// </summary>
	public static void SendSignatureWrong(string outsig, string url, string text, string byteArrayToHexString, string responseHeader) {
		if (The.setup.levelOfStatistic < 1)
			return;


		if (The.setup.statisticEnabled) {
			SignatureWrong signatureWrong = new SignatureWrong(outsig, url, text, byteArrayToHexString, responseHeader);
			StatisticCollector.Add(signatureWrong);
			StatisticCollector.Apply();
		}
	}
}
