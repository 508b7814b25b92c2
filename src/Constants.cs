/*
 * Holds the category and action labels for analytics events; they are public static fields, not
 * const or readonly, so any code can reassign them at run time.
 */
using UnityEngine;

public class Constants {

	/// <summary>
	/// Category labels, one per kind of event.
	/// </summary>
	public static string GA_CATEGORY_TYPE_GAMEPLAY = "Game_Play";
	public static string GA_CATEGORY_TYPE_ENGAGEMENT = "Engagement";
	public static string GA_CATEGORY_TYPE_MONETIZATION = "Monetization";
	public static string GA_CATEGORY_TYPE_CROSSPROMO = "Cross Promotion";
	public static string GA_CATEGORY_TYPE_NETWORKING = "Networking";
	public static string GA_CATEGORY_TYPE_IAP = "IAP";
	public static string GA_CATEGORY_TYPE_CPX = "CrossPromoX";

	public static string GA_ACTION_TYPE_IAP_STORE = "Store";
	public static string GA_ACTION_TYPE_IAP_PURCHASE = "Purchase Dialog";
	public static string GA_ACTION_TYPE_IAP_SUCCESS = "Purchase Successful";
	public static string GA_ACTION_TYPE_SHARE = "Share";

	/// <summary>
	/// Ad life-cycle actions: requested, show call, failed, served and clicked.
	/// </summary>
	public static string GA_ACTION_TYPE_AD_REQUESTED = "Ad Requested";
	public static string GA_ACTION_TYPE_AD_SHOWCALL = "Ad Show Call";
	public static string GA_ACTION_TYPE_AD_FAILED = "Ad Failed";
	public static string GA_ACTION_TYPE_AD_SERVED = "Ad Served";
	public static string GA_ACTION_TYPE_AD_CLICKED = "Ad Clicked";
	public static string GA_ACTION_TYPE_BUTTON = "Button";
}
