using UnityEngine;

// Opens the no-ads offer: a copy of the offer, whose SpawnPrefabAsParent makes the popup, under this object;
// when the popup goes, the copy goes too, so that the offer opens again.
public class NoAdsOfferOpener : MonoBehaviour
{
	public GameObject offerPrefab;

	private GameObject _offer;

	public void Open()
	{
		if (_offer != null)
		{
			return;
		}
		_offer = Instantiate(offerPrefab, transform);
		NoAdsOfferPopup.instance.OnDestroy = OnOfferClosed;
	}

	void OnOfferClosed()
	{
		Destroy(_offer);
	}
}
