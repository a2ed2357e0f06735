// Stand-in for the ad service: counts the ads it would show, and shows none.
public static class AddsManager {
	public static int shown;
	public static void showAdd() => shown++;
}
