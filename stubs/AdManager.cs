// A plain stand-in for the banner ad service: no banner is shown here, so there is none to remove.
public class AdManager {
	public static AdManager Instance = new AdManager();

	public void RemoveBanner() {
	}
}
