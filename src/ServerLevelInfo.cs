/*
 * Serializes an int-to-float rate map into a JSON object tagged "_t", also available as a string.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class ServerLevelInfo{
	public Dictionary<int,float> levelWinLoseRate=new Dictionary<int, float> ();
	public string Serialize(){
		return SerializeJson().ToString ();
	}
	public JsonObject SerializeJson(){
		JsonObject jsonObject=new JsonObject();
		jsonObject.Add("_t","ServerLevelInfo");
		// A null map leaves out levelWinLoseRate rather than writing it empty.
		if(levelWinLoseRate!=null){
			JsonObject levelWinLoseRateObj=new JsonObject();
			foreach(KeyValuePair<int,float> pair in levelWinLoseRate){
				// Keys and values are both written as strings.
				levelWinLoseRateObj.Add(pair.Key.ToString(),pair.Value.ToString());
			}
			jsonObject.Add("levelWinLoseRate",levelWinLoseRateObj);
		}
		return jsonObject;
	}
}
