/*
 * Converts a special-sale offer between JSON and an object holding a weight, an origin and a
 * target product kind, an image address, and a texture kept only in memory. Deserialize parses
 * text and passes the object to DeserializeJson; Serialize writes the same keys back with a type
 * tag.
 */
using System;
using Boomlagoon.JSON;
using UnityEngine;

public class OfferData
{
    public int chance;
    public PurchaseKind originProductId;
    public PurchaseKind targetProductId;
    public string imageUrl;

    /// <summary>
    /// Not written by SerializeJson; SpecialSaleManager.DownloadImage fills it from imageUrl.
    /// </summary>
    internal Texture2D Image { get; set; }

    public static OfferData Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }

    public static OfferData DeserializeJson(JsonObject source)
    {
        // A null object yields a null offer instead of an exception.
        if (source == null) return null;

        var data = new OfferData
        {
            chance = (int)source.GetLong("chance")
        };

        // Starts as None, so a missing, empty or unparsable id leaves the product unset; parse
        // errors are logged and swallowed.
        data.originProductId = PurchaseKind.None;
        try
        {
            var originProductIdStr = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("originProductId"));
            if (originProductIdStr != String.Empty)
            {
                // Enum.Parse takes a case-sensitive PurchaseKind member name or a numeric string.
                data.originProductId = (PurchaseKind)Enum.Parse(typeof(PurchaseKind), originProductIdStr);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Enum parse error " + e);
        }

        data.targetProductId = PurchaseKind.None;
        try
        {
            var targetProductIdStr = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("targetProductId"));
            if (targetProductIdStr != String.Empty)
            {
                data.targetProductId = (PurchaseKind)Enum.Parse(typeof(PurchaseKind), targetProductIdStr);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Enum parse error " + e);
        }

        data.imageUrl = source.GetString("imageUrl");

        return data;
    }

    public string Serialize()
    {
        return SerializeJson().ToString();
    }

    public JsonObject SerializeJson()
    {
        JsonObject obj = new JsonObject();
        obj.Add("_t", "OfferData");
        if (chance != 0)
            obj.Add("chance", chance);

        // Ids are always written, as "None" when unset, which DeserializeJson parses back to None.
        obj.Add("originProductId", Utils.EncodeNonAsciiCharacters(originProductId.ToString()));
        obj.Add("targetProductId", Utils.EncodeNonAsciiCharacters(targetProductId.ToString()));
        if (imageUrl != null) obj.Add("imageUrl", imageUrl);

        return obj;
    }
}
