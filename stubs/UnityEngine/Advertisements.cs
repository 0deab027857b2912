// Stands in for the game's ad service, the script on the object tagged "ads_obj": there are no ads here,
// so start_ad shows none and writes one line.
namespace UnityEngine.Advertisements
{
    public class AdsManager : MonoBehaviour
    {
        public void start_ad()
        {
            Debug.Log("No ad shown: the ad service is a stand-in");
        }
    }
}
