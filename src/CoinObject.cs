using System;

/// <summary>
/// One coin flying in the 480x800 GUI space from where coins are picked up to the coin counter.
/// </summary>
public class CoinObject {
	private const float startX = 160f, startY = 500f, endX = 40f, endY = 30f;
	// Seconds the flight takes.
	private const float flight = 0.5f;
	public float x = startX;
	public float y = startY;
	public float scale = 1f;
	private float time;

	public void Update (float deltaTime) {
		time += deltaTime;
		float t = Math.Min(time / flight, 1f);
		x = startX + (endX - startX) * t;
		y = startY + (endY - startY) * t;
		// Shrinks to half its size on the way.
		scale = 1f - t / 2;
	}

	/// <summary>
	/// 1 while it flies, 2 once it has arrived.
	/// </summary>
	public int GetState () {
		return time < flight ? 1 : 2;
	}
}
