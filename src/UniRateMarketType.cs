/// <summary>
/// Lists the two supported app markets: Google Play and Amazon Appstore.
/// </summary>
public enum UniRateMarketType
{
	GooglePlay,
	AmazonAppstore
}
