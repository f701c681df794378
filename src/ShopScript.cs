/*
 * A singleton MonoBehaviour that prices shop items and sells them, addressed by a tab number
 * (shopStatusButton 1 to 4) and a slot number. Each tiered getter reads a purchase count from
 * PlayerPrefs and maps it to a price for that tier. getPrice exposes that price for display.
 * buyItem looks up the same price plus the count key, charges coins or score, raises the count and
 * reports a returnPriceType. PlayerPrefs keys are the only state shared between these methods, and
 * getInstance returns null until Awake has run.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using iGUI;
using UnityEngine;

public class ShopScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a later ShopScript's Awake replaces the earlier one as the instance
    /// returned by getInstance.
    /// </summary>
    private static ShopScript instance;

    private string flurryPost = string.Empty;
    void Awake () {
		instance = this;
	}
	public static ShopScript getInstance(){
		return instance;
	}

	/// <summary>
	/// Tabs 1 to 3 return the tiered getter's value, which is -1 once an item's last tier is
	/// bought. Tab 4 returns 20, 50 or 100 while that entry's PlayerPrefs flag is below 1. Any
	/// other pair falls through to 0, including tab 3 slots 3 and 6 and owned tab-4 entries.
	/// </summary>
	public int getPrice(int shopStatusButton, int shopIconContainerButtonPressed){
		string varName;
		if(shopStatusButton == 1){
			switch (shopIconContainerButtonPressed) {
			case 1:
				return getPriceDoughnuts();
			case 2:
				return getPriceSkipjacks();
			case 3:
				return getPriceUmbrellas();
			case 4:
				return getPriceHelibike();
			case 5:
				return getPriceSalsa();
			case 6:
				return getPriceFireworks();
			}
		}
		if(shopStatusButton == 2){
			switch (shopIconContainerButtonPressed) {
			case 1:
				return getPriceMoreRice();
			case 2:
				return getPriceRubberSuspenders();
			case 3:
				return getPriceSpringeness();
			case 4:
				return getPriceFighter();
			case 5:
				return getPriceStrength();
			case 6:
				return getPriceSpeed();
			}
		}
		if(shopStatusButton == 3){
			switch (shopIconContainerButtonPressed) {
			case 1:
				return getPriceThunderAttack();
			case 2:
				return getPriceStormBlast();
			case 4:
				return getPriceThunderer();
			case 5:
				return getPriceChifield();
			}
		}
		if(shopStatusButton == 4){
			switch(shopIconContainerButtonPressed){
			case 1:
				if(PlayerPrefs.GetInt("BonusGentl") < 1){
					return 20;
				}
				break;
			case 2:
				if(PlayerPrefs.GetInt("BonusSanta") < 1){
					return 50;
				}
				break;
			case 3:
				if(PlayerPrefs.GetInt("BonusRobot") < 1){
					return 100;
				}
				break;
			}
		}
		return 0;
	}

	/// <summary>
	/// Tabs 1 to 3 resolve price and count key exactly as getPrice does. Tab 4 uses its own values
	/// 3, 5 and 10, which only select a result code below and are never charged.
	/// </summary>
	public returnPriceType buyItem(int shopStatusButton, int shopIconContainerButtonPressed){
		string varName = null;
		int price = 0;
		if(shopStatusButton == 1){
			switch (shopIconContainerButtonPressed) {
			case 1:
				price = getPriceDoughnuts();
				varName = "BonusDoughnutsCount";
				break;
			case 2:
				price = getPriceSkipjacks();
				varName = "BonusSkipjacksCount";
				break;
			case 3:
				price = getPriceUmbrellas();
				varName = "BonusChineseUmbrellasCount";
				break;
			case 4:
				price = getPriceHelibike();
				varName = "BonusHelibikeCount";
				break;
			case 5:
				price = getPriceSalsa();
				varName = "BonusSalsaCount";
				break;
			case 6:
				price = getPriceFireworks();
				varName = "BonusFireworksCount";
				break;
			}
		}
		if(shopStatusButton == 2){
			switch (shopIconContainerButtonPressed) {
			case 1:
				price = getPriceMoreRice();
				varName = "BonusMoreRiceCount";
				break;
			case 2:
				price = getPriceRubberSuspenders();
				varName = "BonusRubberSuspendersCount";
				break;
			case 3:
				price = getPriceSpringeness();
				varName = "BonusSpringenessCount";
				break;
			case 4:
				price = getPriceFighter();
				varName = "BonusFighterCount";
				break;
			case 5:
				price = getPriceStrength();
				varName = "BonusStrengthCount";
				break;
			case 6:
				price = getPriceSpeed();
				varName = "BonusSpeedCount";
				break;
			}
		}
		if(shopStatusButton == 3){
			switch (shopIconContainerButtonPressed) {
			case 1:
				price = getPriceThunderAttack();
				varName = "BonusThunderAttackCount";
				break;
			case 2:
				price = getPriceStormBlast();
				varName = "BonusStormBlastCount";
				break;
			case 4:
				price = getPriceThunderer();
				varName = "BonusThundererCount";
				break;
			case 5:
				price = getPriceChifield();
				varName = "BonusChifieldCount";
				break;
			}
		}
		if(shopStatusButton == 4){
			switch (shopIconContainerButtonPressed) {
			case 1:
				if(PlayerPrefs.GetInt("BonusGentl") < 1){
					price = 3;
					varName = "BonusGentl";
				}
				break;
			case 2:
				if(PlayerPrefs.GetInt("BonusSanta") < 1){
					price = 5;
					varName = "BonusSanta";
				}
				break;
			case 3:
				if(PlayerPrefs.GetInt("BonusRobot") < 1){
					price = 10;
					varName = "BonusRobot";
				}
				break;
			}
		}

		// Unmaxed
		if(price != -1){
			// These checks run before any charge. Thunderer and Chifield at price 5, and tab-4
			// entries at 3, 5 or 10, return a code without touching coins, score or any count.
			if(shopStatusButton == 3 && shopIconContainerButtonPressed == 4 && price == 5){
				return returnPriceType.price04;
			}else if(shopStatusButton == 3 && shopIconContainerButtonPressed == 5 && price == 5){
				return returnPriceType.price05;
			}else if(shopStatusButton == 4 && price == 3){
				return returnPriceType.price01;
			}else if(shopStatusButton == 4 && price == 5){
				return returnPriceType.price02;
			}else if(shopStatusButton == 4 && price == 10){
				return returnPriceType.price03;
			}
			// Consumables
			if(price < 101){
				// Prices up to 100 are paid in coins. Example: Salsa at count 2 costs 15. With 40
				// coins that leaves 25 and the count becomes 3, so the next price is 20. With 12
				// coins the result is priceErrorMaxed and nothing is written.
				int currentCoins = PlayerPrefs.GetInt("coins");
				if(price <= currentCoins){
					int newCoins = currentCoins - price;
					PlayerPrefs.SetInt("coins", newCoins);
					// The count is raised only after the currency is deducted. The raised count is
					// what moves the matching getPrice* getter on to its next tier. An owned
					// character, or a slot with no item, has no count to raise.
					if(varName != null){
						int count = PlayerPrefs.GetInt(varName);
						count = count + 1;
						PlayerPrefs.SetInt(varName, count);
					}
					
					if(shopStatusButton == 3 && shopIconContainerButtonPressed == 2){
						print("风暴");
					}
					if(shopStatusButton == 3 && shopIconContainerButtonPressed == 1){
						print("雷击");
					}
					
					return returnPriceType.priceNormal;
				}else{
					return returnPriceType.priceErrorMaxed;
				}
			}else{
				// Prices above 100 are paid from score. Example: Doughnuts at count 0 cost 200.
				// With 250 score that leaves 50 and the count becomes 1, so getPriceDoughnuts then
				// returns 450. varName is set here because only tab 1 to 3 getters return more
				// than 100.
				int currentScore = PlayerPrefs.GetInt("score");
				if(price <= currentScore){
					int newScore = currentScore - price;
					PlayerPrefs.SetInt("score", newScore);
					int count = PlayerPrefs.GetInt(varName);
					count = count + 1;
					PlayerPrefs.SetInt(varName, count);
					
					return returnPriceType.priceNormal;
				}else{
					return returnPriceType.priceError;
				}
			}
		}else{
			// Reached only when a getter returned -1, meaning the count has passed the item's last
			// listed tier.
			return returnPriceType.priceMaxed;
		}
	}
		
	// Bonus
	public int getPriceDoughnuts(){
		// PlayerPrefs.GetInt gives 0 for an unset key, so an item never bought is priced at tier
		// 0. Counts 0 to 5 map to six prices. Any other count, such as 6 after the sixth purchase,
		// gives -1.
		int currentVarCount = PlayerPrefs.GetInt("BonusDoughnutsCount");
		switch (currentVarCount) {
		case 0:
			return 200;
		case 1:
			return 450;
		case 2:
			return 1400;
		case 3:
			return 3000;
		case 4:
			return 6500;
		case 5:
			return 14000;
		}
		return -1;
	}
	public int getPriceSkipjacks(){
		int currentVarCount = PlayerPrefs.GetInt("BonusSkipjacksCount");
		switch (currentVarCount) {
		case 0: 
			return 150;
		case 1:
			return 400;
		case 2:
			return 1200;
		case 3:
			return 2600;
		case 4:
			return 6000;
		case 5:
			return 12000;
		}
		return -1;
	}
	public int getPriceUmbrellas(){
		int currentVarCount = PlayerPrefs.GetInt("BonusChineseUmbrellasCount");
		switch (currentVarCount) {
		case 0:
			return 350;
		case 1:
			return 600;
		case 2:
			return 1800;
		case 3:
			return 3500;
		case 4:
			return 7200;
		case 5:
			return 15000;
		}
		return -1;
	}
	public int getPriceHelibike(){
		int currentVarCount = PlayerPrefs.GetInt("BonusHelibikeCount");
		switch (currentVarCount) {
		case 0:
			return 450;
		case 1:
			return 700;
		case 2:
			return 1900;
		case 3:
			return 3800;
		case 4:
			return 8000;
		case 5:
			return 17000;
		}
		return -1;
	}
	/// <summary>
	/// Every tier is under 101, so each purchase costs coins. The method is not public, so other
	/// classes reach this price only through getPrice or buyItem.
	/// </summary>
	int getPriceSalsa(){
		int currentVarCount = PlayerPrefs.GetInt("BonusSalsaCount");
		switch (currentVarCount) {
		case 0:
			return 5;
		case 1:
			return 10;
		case 2:
			return 15;
		case 3:
			return 20;
		case 4:
			return 25;
		case 5:
			return 30;
		}
		return -1;
	}
	/// <summary>
	/// Same coin-only scale as Salsa: 5 rising by 5 per purchase to 30, then -1.
	/// </summary>
	int getPriceFireworks(){
		int currentVarCount = PlayerPrefs.GetInt("BonusFireworksCount");
		switch (currentVarCount) {
		case 0:
			return 5;
		case 1:
			return 10;
		case 2:
			return 15;
		case 3:
			return 20;
		case 4:
			return 25;
		case 5:
			return 30;
		}
		return -1;
	}

	// Fatties
	public int getPriceMoreRice(){
		int currentVarCount = PlayerPrefs.GetInt("BonusMoreRiceCount");
		switch (currentVarCount) {
		case 0:
			return 200;
		case 1:
			return 400;
		case 2: 
			return 1200;
		case 3:
			return 2600;
		case 4:
			return 6000;
		case 5:
			return 12000;
		}
		return -1;
	}
	public int getPriceRubberSuspenders(){
		int currentVarCount = PlayerPrefs.GetInt("BonusRubberSuspendersCount");
		switch (currentVarCount) {
		case 0: 
			return 200;
		case 1:
			return 450;
		case 2:
			return 1400;
		case 3:
			return 3000;
		case 4:
			return 6500;
		case 5:
			return 14000;
		}
		return -1;
	}
	public int getPriceSpringeness(){
		int currentVarCount = PlayerPrefs.GetInt("BonusSpringenessCount");
		switch (currentVarCount) {
		case 0:
			return 250;
		case 1:
			return 500;
		case 2:
			return 1600;
		case 3:
			return 3200;
		case 4:
			return 7000;
		case 5:
			return 15000;
		}
		return -1;
	}
	/// <summary>
	/// All six tiers exceed 100, so every purchase of this item is paid from score.
	/// </summary>
	public int getPriceFighter(){
		print (string.Empty);
		int currentVarCount = PlayerPrefs.GetInt("BonusFighterCount");
		switch (currentVarCount) {
		case 0: 
			return 240;
		case 1:
			return 490;
		case 2:
			return 1370;
		case 3:
			return 3120;
		case 4:
			return 6940;
		case 5:
			return 14800;
		}
		return -1;
	}

	/// <summary>
	/// The first three tiers cost score and the last three cost coins, because buyItem switches
	/// currency at 101. For example, count 3 costs 5 coins.
	/// </summary>
	int getPriceStrength(){
		print (string.Empty);
		int currentVarCount = PlayerPrefs.GetInt("BonusStrengthCount");
		switch (currentVarCount) {
		case 0: 
			return 220;
		case 1:
			return 480;
		case 2:
			return 1460;
		case 3:
			return 5;
		case 4:
			return 10;
		case 5:
			return 20;
		}
		return -1;
	}
	/// <summary>
	/// Same split as Strength: 300, 550 and 1700 in score, then 5, 10 and 20 in coins.
	/// </summary>
	int getPriceSpeed(){
		print (string.Empty);
		int currentVarCount = PlayerPrefs.GetInt("BonusSpeedCount");
		switch (currentVarCount) {
		case 0: 
			return 300;
		case 1:
			return 550;
		case 2:
			return 1700;
		case 3:
			return 5;
		case 4:
			return 10;
		case 5:
			return 20;
		}
		return -1;
	}

	// Vehicle
	public int getPriceThunderAttack(){
		int currentVarCount = PlayerPrefs.GetInt("BonusThunderAttackCount");
		switch (currentVarCount) {
		case 0:
			return 150;
		case 1:
			return 400;
		case 2:
			return 1100;
		case 3:
			return 5;
		case 4:
			return 10;
		case 5:
			return 15;
		}
		return -1;
	}
	/// <summary>
	/// Always 5 whatever BonusStormBlastCount holds. buyItem therefore never reports this item
	/// maxed, and each purchase costs 5 coins and raises the count.
	/// </summary>
	public int getPriceStormBlast(){
		return 5;
	}
	
	/// <summary>
	/// Only count 0 has a price. buyItem returns price04 for that 5 without raising the count. Once
	/// BonusThundererCount is 1 or more, the price is -1 and buyItem reports priceMaxed.
	/// </summary>
	public int getPriceThunderer(){
		int currentVarCount = PlayerPrefs.GetInt("BonusThundererCount");
		switch (currentVarCount) {
		case 0:
			return 5;
		}
		return -1;
	}
	/// <summary>
	/// Works like Thunderer, except buyItem maps the count-0 price of 5 to price05.
	/// </summary>
	public int getPriceChifield(){
		int currentVarCount = PlayerPrefs.GetInt("BonusChifieldCount");
		switch (currentVarCount) {
		case 0: 
			return 5;
		}
		return -1;
	}
}
