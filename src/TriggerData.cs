/*
 * Converts a sale trigger between JSON and an object: the zone it fires in and its percent chance,
 * which SpecialSaleManager turns into a probability. Deserialize parses text and passes it to
 * DeserializeJson; SerializeJson writes the keys back with a type tag.
 */
using System;
using Boomlagoon.JSON;
using UnityEngine;

public class TriggerData
{
    public SpecialSaleZone place;
    public int chance;

    public static TriggerData Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }

    public static TriggerData DeserializeJson(JsonObject source)
    {
        if (source == null) return null;

        // Defaults to WIN, so a missing, empty or unparsable place counts as WIN; parse errors are
        // logged, not thrown.
        var data = new TriggerData
        {
            place = SpecialSaleZone.WIN
        };

        try
        {
            string decodedPlace = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("place"));
            if (decodedPlace != String.Empty)
            {
                data.place = (SpecialSaleZone)Enum.Parse(typeof(SpecialSaleZone), decodedPlace);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Enum parse error " + e);
        }
        data.chance = (int)source.GetLong("chance");

        return data;
    }

    public string Serialize()
    {
        return SerializeJson().ToString();
    }

    public JsonObject SerializeJson()
    {
        JsonObject obj = new JsonObject();
        obj.Add("_t", "TriggerData");
        obj.Add("place", Utils.EncodeNonAsciiCharacters(place.ToString()));
        if (chance != 0)
            obj.Add("chance", chance);

        return obj;
    }
}
