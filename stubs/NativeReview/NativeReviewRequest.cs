// Stand-in for the native store-review plug-in: logs the request; there is no store.
public static class NativeReviewRequest
{
    public static void RequestReview() { UnityEngine.Debug.Log("NativeReviewRequest.RequestReview"); }
}
