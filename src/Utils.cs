/*
 * Scales screen positions and object sizes from a 960 by 640 reference layout to the current
 * screen size and aspect, and offers back-key and network checks.
 */
using UnityEngine;

public class Utils {
    public static float getX(float valX) {
        // The multiply and divide by 100 cancel, so this is valX / 960 of the screen width: 480 on
        // a 1920-wide screen gives 960.
        return (((valX / 960f) * 100) / 100) * Screen.width;
    }

    public static float getY(float valY) {
        return (((valY / 640f) * 100) / 100) * Screen.height;
    }
    /// <summary>
    /// Unlike the other helpers this one is not static and needs an instance.
    /// </summary>
    public bool isBackKeyPressed() {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX) {
        return (((valX / 960f) * 100) / 100) * Screen.width;
    }

    public static float percY(float valY) {
        return (((valY / 640f) * 100) / 100) * Screen.height;
    }

    public static Vector3 getVector3(Vector3 vect) {
        // Multiplies x by the current aspect divided by 1.5, the reference aspect: at 1920 by 1080
        // that is 1.778 / 1.5, about 1.185.
        vect.x = vect.x * 640f / 960f * Screen.width/Screen.height;
        return vect;
    }

    public static void makeMultiresObject(Transform obj)
    {

        float newX = obj.localScale.x * 640f / 960f * Screen.width/Screen.height;

        obj.localScale = new Vector3(newX, obj.localScale.y, obj.localScale.z);

        float tempPosX = obj.localPosition.x * 640f / 960f * Screen.width / Screen.height;

        obj.localPosition = new Vector3(tempPosX, obj.localPosition.y, obj.localPosition.z);

    }

    public static float getMultiObjectX(Transform obj)
    {
        return obj.localScale.x * 640f / 960f * Screen.width / Screen.height;
    }

    public static float getMultiObjectY(Transform obj)
    {
        // The Y version uses the inverse ratio, 960 / 640, times the aspect: 1.5 times 1.778 is
        // about 2.67 at 1920 by 1080.
        return obj.localScale.y * 960f / 640f * Screen.width / Screen.height;
    }

    public static float getMultiObjPosX(float x)
    {
        // Uses an 800 by 480 reference: x is scaled by aspect times 0.6.
        return x * 480 / 800 * Screen.width / Screen.height;
    }

    public static bool isInternetConnected() {
        // True only for carrier data or local network; NotReachable returns false.
        return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
