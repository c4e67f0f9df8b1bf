// Stand-in for the ad bridge (plain stand-in): there is no ad SDK here, so the eCPM it last reported
// keeps its initial value unless a caller sets it.
public static class JavaManager
{
    public static double LastEcpmValue;
}
