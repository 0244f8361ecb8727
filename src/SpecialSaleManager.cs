/*
 * Runs a timed special sale. SetConfig loads per-zone trigger chances and weighted offers from a
 * SaleEvent and starts image downloads. Trigger rolls a zone's chance only when no sale and no
 * cooldown is running; on success it picks an offer, stores it with its end and cooldown times in
 * PlayerPrefs, and shows the popup. ActiveOffer restores the stored offer after a restart, and
 * OnPurchaseMade ends the sale early when the target product is bought.
 * SpecialSalesButton.onChangedState is raised whenever the sale state changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using Boomlagoon.JSON;

public class SpecialSaleManager : MonoBehaviour
{
    #region Constants

    /// <summary>
    /// Active and cooldown keys hold Unix end times in seconds; the offer key holds serialized
    /// OfferData.
    /// </summary>
    const string PREFS_ACTIVE = "SpecialSaleActive";
    const string PREFS_COOLDOWN = "SpecialSaleCooldown";
    const string PREFS_OFFER = "SpecialSaleOffer";

    #endregion

    #region Members

    SaleEvent config;

    /// <summary>
    /// Zone to probability in 0..1, converted from percent in SetConfigInternal.
    /// </summary>
    Dictionary<SpecialSaleZone, float> zoneChances;

    WeightedChance offers;

    /// <summary>
    /// Null until chosen by ActivateOffer or restored from PREFS_OFFER by ActiveOffer.
    /// </summary>
    OfferData activeOffer;

    /// <summary>
    /// Zero means not yet loaded; ActiveTill and CooldownTill then read PlayerPrefs, which return 0
    /// for missing keys.
    /// </summary>
    int activeTill;
    int cooldownTill;

    #endregion

    static SpecialSaleManager instance;
    /// <summary>
    /// Finds an existing component or creates one on a hidden GameObject kept across scene loads,
    /// giving static calls an instance to run coroutines on.
    /// </summary>
    static SpecialSaleManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (SpecialSaleManager)FindObjectOfType(typeof(SpecialSaleManager));
            }

            if (!instance)
            {
                GameObject obj = new GameObject();
                obj.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;

                instance = obj.AddComponent<SpecialSaleManager>();
                instance.name = "SpecialSaleManager";

                DontDestroyOnLoad(obj);
            }

            return instance;
        }
    }

    bool debug = true;

    public static OfferData ActiveOffer()
    {
        // Checked first so an expired sale returns null without reading the stored offer.
        if (!Instance.IsActive()) return null;

        if (Instance.activeOffer == null)
        {
            Instance.activeOffer = OfferData.Deserialize(PlayerPrefs.GetString(PREFS_OFFER));

            // Textures are not persisted, so after a restart the image is fetched again and Image
            // stays null until it arrives.
            if (Instance.activeOffer.Image == null)
            {
                Instance.StartCoroutine(Instance.DownloadImage(Instance.activeOffer));
            }
        }

        return Instance.activeOffer;
    }

    public static void Trigger(SpecialSaleZone zone)
    {
        Instance.TriggerInternal(zone);
    }

    void SetDurationCooldown()
    {
        // Example: durationHours 24 and cooldownHours 48 at time T give activeTill T+86400 and
        // cooldownTill T+259200, since the cooldown counts from the sale's end.
        int cur = Utils.GetUnixTime();

        //duration
        activeTill = cur + (int)TimeSpan.FromHours(config.durationHours).TotalSeconds;
        //cooldown
        cooldownTill = (int)(activeTill + TimeSpan.FromHours(config.cooldownHours).TotalSeconds);

        PlayerPrefs.SetInt(PREFS_ACTIVE, activeTill);
        PlayerPrefs.SetInt(PREFS_COOLDOWN, cooldownTill);

        // Refreshes the button when the sale expires while the game is running.
        StartCoroutine(DurationTimer(activeTill));
        UpdateSalesButton();
    }

    IEnumerator DurationTimer(int duration)
    {
        // The argument is an absolute Unix time; the wait is the seconds remaining, and a past
        // time refreshes at once.
        long seconds = duration - Utils.GetUnixTime();
        if (seconds <= 0)
        {
            UpdateSalesButton();
            yield break;
        }

        yield return new WaitForSeconds(seconds);
        UpdateSalesButton();
    }

    void UpdateSalesButton()
    {
        if (SpecialSalesButton.onChangedState != null)
        {
            SpecialSalesButton.onChangedState();
        }
    }

    void DisableOffer()
    {
        // Ends the sale now and starts a full cooldown from this moment, persisted so it survives
        // a restart.
        cooldownTill = (int)(Utils.GetUnixTime() + TimeSpan.FromHours(config.cooldownHours).TotalSeconds);
        activeTill = Utils.GetUnixTime();

        PlayerPrefs.SetInt(PREFS_ACTIVE, activeTill);
        PlayerPrefs.SetInt(PREFS_COOLDOWN, cooldownTill);

        UpdateSalesButton();
    }

    bool IsActive()
    {
        return ActiveTill() > Utils.GetUnixTime();
    }

    int ActiveTill()
    {
        if (activeTill == 0)
        {
            activeTill = PlayerPrefs.GetInt(PREFS_ACTIVE);
        }

        return activeTill;
    }

    /// <summary>
    /// Cooldown counts only once the sale has ended.
    /// </summary>
    bool IsCooldownActive()
    {
        return !IsActive() && CooldownTill() > Utils.GetUnixTime();
    }

    int CooldownTill()
    {
        if (cooldownTill == 0)
        {
            cooldownTill = PlayerPrefs.GetInt(PREFS_COOLDOWN);
        }

        return cooldownTill;
    }

    void TriggerInternal(SpecialSaleZone zone)
    {
        if (debug) Debug.Log("Trigger " + zone);

        // Triggers are ignored until SetConfig has run.
        if (config == null) return;

        if (IsActive())
        {
            return;
        }

        if (IsCooldownActive())
        {
            return;
        }

        //get chances
        if (UnityEngine.Random.value > GetProbability(zone))
        {
            return;
        }

        // Reached with roughly the zone's probability, e.g. 0.25 for a 25 percent trigger.
        Debug.Log("Trigger successful for " + zone);
        // Order matters: the offer and end time must be stored before the popup, which reads them
        // through ActiveOffer.
        ActivateOffer();
        SetDurationCooldown();
        ShowOfferPopup();
    }

    public static void ShowOfferPopup()
    {
        var activeOffer = ActiveOffer();
        if (activeOffer == null)
        {
            Debug.LogError("Cannot show Special Offer Popup: no active offer");
            return;
        }

        // Passes the image, a buy action for originProductId, a function giving seconds left
        // evaluated on each call, and null.
        SpecialOfferPopup.ShowPopup(
            activeOffer.Image,
            () => { Debug.Log("BUYING @ SPECIAL OFFER!"); Payments.Purchase(activeOffer.originProductId); },
            () => Instance.ActiveTill() - Utils.GetUnixTime(),
            null
            );
    }

    void ActivateOffer()
    {
        // Draws one offer from the pool filled in SetConfigInternal, weighted by each offer's
        // chance.
        activeOffer = (OfferData)offers.GetValue();

        // Persisted so ActiveOffer can restore it after a restart.
        PlayerPrefs.SetString(PREFS_OFFER, activeOffer.Serialize());
    }

    float GetProbability(SpecialSaleZone zone)
    {
        if (zoneChances.ContainsKey(zone))
        {
            return zoneChances[zone];
        }
        else
            return 0f;
    }

    public static void SetConfig(SaleEvent specialEvent)
    {
        Instance.SetConfigInternal(specialEvent);
    }

    public static void OnPurchaseMade(PurchaseKind type)
    {
        OfferData activeOffer = ActiveOffer();
        if (activeOffer == null) return;

        //remove offer if purchased
        if (activeOffer.targetProductId == type)
        {
            // Buying the target product ends the sale and starts the cooldown; other purchases
            // leave it running.
            Instance.DisableOffer();
        }
    }

    void SetConfigInternal(SaleEvent specialEvent)
    {
        if (debug) Debug.Log("SpecialSale setConfig");

        config = specialEvent;

        //trigger data
        var triggers = decodeArray(specialEvent.triggerData, TriggerData.DeserializeJson);
        zoneChances = new Dictionary<SpecialSaleZone, float>();
        foreach (var data in triggers)
        {
            if (debug) Debug.Log("Adding zone: " + data.place + " -> " + data.chance);
            // Percent to probability, e.g. 30 becomes 0.3; Dictionary.Add throws on a duplicate
            // zone.
            zoneChances.Add(data.place, data.chance * 0.01f);
        }

        //offers
        var offerDatas = decodeArray(specialEvent.offerData, OfferData.DeserializeJson);
        offers = new WeightedChance();
        foreach (var data in offerDatas)
        {
            if (debug) Debug.Log("Adding offer: " + data.originProductId + " -> " + data.targetProductId + " | " + data.imageUrl + " | " + data.chance);
            // Downloads start at config time, before any offer is triggered.
            StartCoroutine(DownloadImage(data));
            offers.Add(data, data.chance, 0, 0, 0);
        }

        UpdateSalesButton();
    }

    IEnumerator DownloadImage(OfferData offer)
    {
        // Skips offers whose texture is already loaded.
        if (offer.Image != null) yield break;

        if (UIUtils.CorrectUrl(offer.imageUrl))
        {
            var www = new WWW(offer.imageUrl);

            yield return www;

            // On error Image stays null and the popup receives null.
            if (www.error != null)
            {
                Debug.Log(www.error);
                www.Dispose();
            }
            else
            {
                offer.Image = www.texture;
                www.Dispose();
            }
        }
        else
        {
            Debug.LogError("Wrong texture for photo: " + offer.imageUrl);
        }
    }

    /// <summary>
    /// Parses a JSON array string and maps each element with decoder, or with
    /// JsonObject.Deserialize when decoder is null.
    /// </summary>
    private List<T> decodeArray<T>(string data, Func<JsonObject, T> decoder) where T : class
    {
        var jArray = JSONArray.Parse(data);
        var list = new List<T>();
        foreach (JSONValue jVal in jArray)
        {
            if (decoder != null)
            {
                list.Add(decoder(jVal.Obj));
            }
            else
            {
                list.Add((T)(object)JsonObject.Deserialize(jVal.ToString()));
            }
        }

        return list;
    }
}
