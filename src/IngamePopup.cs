/*
 * Shared MonoBehaviour base of BigConfirmPopup and SpecialOfferPopup.
 */
using UnityEngine;

public class IngamePopup : MonoBehaviour
{
}
