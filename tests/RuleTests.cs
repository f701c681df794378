/*
 * Tests of game rules that read and write PlayerPrefs, plus pure utility functions. The shop and
 * statistics classes start a fresh engine with an empty prefs file, so every key begins unset. The
 * shop tests check prices, buy results, coin deductions and ownership flags. The statistics test
 * checks which fields saveStatistic persists. The utility tests check WordWrap output and random
 * sequences.
 */
using UnityEngine;
using Xunit;

public class ShopRuleTests
{
	public ShopRuleTests()
	{
		Fresh.Engine();
	}

	[Fact]
	public void CoinPricesUpToAHundredAreTakenFromCoins()
	{
		ShopScript shop = Fresh.Component<ShopScript>();
		int price = shop.getPrice(3, 2);
		Assert.InRange(price, 1, 100);
		// With no coins stored, buying item (3, 2) reports priceErrorMaxed.
		Assert.Equal(returnPriceType.priceErrorMaxed, shop.buyItem(3, 2));
		// Price plus one coin leaves exactly 1 after a normal purchase, and the item adds one to
		// BonusStormBlastCount.
		PlayerPrefs.SetInt("coins", price + 1);
		Assert.Equal(returnPriceType.priceNormal, shop.buyItem(3, 2));
		Assert.Equal(1, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("BonusStormBlastCount"));
	}

	[Fact]
	public void SkinsArePaidOffersUntilOwned()
	{
		ShopScript shop = Fresh.Component<ShopScript>();
		PlayerPrefs.SetInt("coins", 500);
		Assert.Equal(20, shop.getPrice(4, 1));
		// Skin purchases return a paid-offer code and take no coins; the 500 stays.
		Assert.Equal(returnPriceType.price01, shop.buyItem(4, 1));
		Assert.Equal(returnPriceType.price03, shop.buyItem(4, 3));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("BonusGentl", 1);
		// Once BonusGentl is set, the skin's price drops to 0.
		Assert.Equal(0, shop.getPrice(4, 1));
	}
}

public class StatisticRuleTests
{
	public StatisticRuleTests()
	{
		Fresh.Engine();
	}

	[Fact]
	public void SaveWritesTheCountersButNotTheAchievements()
	{
		StatisticManager statistics = Fresh.Component<StatisticManager>();
		statistics.BomberDestroyCount = 7;
		statistics.BestTime = 12.5f;
		statistics.AchivementsBomberDestroyCount = 3;
		statistics.saveStatistic();
		Assert.Equal(7, PlayerPrefs.GetInt("BomberDestroyCount"));
		Assert.Equal(12.5f, PlayerPrefs.GetFloat("BestTime"));
		Assert.False(PlayerPrefs.HasKey("AchivementsBomberDestroyCount"));
	}
}

public class UtilityRuleTests
{
	[Fact]
	public void WordWrapBreaksAtSpacesAndHardCutsLongWords()
	{
		// Each output line ends in a newline. The line breaks at a space or, as with "abcdefgh" at
		// width 4, cuts inside a word. Existing newlines are kept.
		Assert.Equal("hello\nworld\n", MyUtilities.WordWrap("hello world", 7));
		Assert.Equal("abcd\nefgh\n", MyUtilities.WordWrap("abcdefgh", 4));
		Assert.Equal("one\ntwo\n", MyUtilities.WordWrap("one\ntwo", 20));
		Assert.Equal("ab\ncd\nefgh\n", MyUtilities.WordWrap("ab\ncd efgh", 7));
	}

	[Fact]
	public void RandomSequencesArePermutationsOfTheirRange()
	{
		// Arguments are read here as count 3, start 10, step 5; sorting removes the random order
		// before comparing.
		int[] sequence = MyUtilities.RandomSequenceOfNnumbers(3, 10, 5);
		System.Array.Sort(sequence);
		Assert.Equal(new[] { 10, 15, 20 }, sequence);
		int[] drawn = MyUtilities.RandomSequnceOfXnumbersFromNnumbers(5, 1, 5);
		System.Array.Sort(drawn);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, drawn);
	}
}
