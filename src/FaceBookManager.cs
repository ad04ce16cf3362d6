/*
 * A lazily created singleton starts the Facebook SDK and logs an app activation, both at init and
 * whenever the app resumes. If the SDK is not yet initialized, activation waits for the FB.Init
 * callback.
 */
using Facebook.Unity;
public class FaceBookManager
{

    private static FaceBookManager _manager = null;

    public static FaceBookManager Manager
    {
        get
        {
            if (_manager == null)
            {
                _manager = new FaceBookManager();
            }
            return _manager;
        }
    }

    public void init()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }

    public void onApplicationPause(bool pauseStatus)
    {
        // Only a resume (false) triggers activation; pausing does nothing.
        if(!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                FB.Init(() =>
                {
                    FB.ActivateApp();
                });
            }
        }
    }

}
