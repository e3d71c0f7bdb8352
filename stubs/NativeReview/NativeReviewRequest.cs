// Stand-in for the native store-review plug-in: logs the request; there is no store.
public static class NativeReviewRequest
{
    public static int requests;
    public static void RequestReview() { requests++; UnityEngine.Debug.Log("NativeReviewRequest.RequestReview"); }
}
