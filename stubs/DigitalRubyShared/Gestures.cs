// Stand-in for the Fingers gesture library: the two types that the delegates in
// src/DigitalRubyShared/FingerGestures.cs name. No touch is read here.
namespace DigitalRubyShared
{
	public class GestureRecognizer { }

	public class GestureTouch { }
}
