/*
 * Sorts the main camera's width-to-height ratio into a DeviceAspectRatio by checking thresholds
 * from widest down, and the first match wins.
 */
using UnityEngine;

public class AspectRatio {
	public static DeviceAspectRatio GetAspectRatio(){
		float _aspectRatio = Camera.main.aspect;

		// A 1920x1080 view gives about 1.778 and lands on 16x9, while a ratio above 1.9, such as
		// 2.0, becomes 18x9.
		if (_aspectRatio > 1.9f) {
			return DeviceAspectRatio.ratio_18x9;
		} else if (_aspectRatio >= 1.776f) {
			return DeviceAspectRatio.ratio_16x9;
		} else if (_aspectRatio >= 1.76f) {
			return DeviceAspectRatio.ratio_71x40;
		} else if (_aspectRatio >= 1.7f) {
			return DeviceAspectRatio.ratio_17x10;
		} else if (_aspectRatio >= 1.66f) {
			return DeviceAspectRatio.ratio_5x3;
		} else if (_aspectRatio >= 1.59f) {
			return DeviceAspectRatio.ratio_16x10;
		} else if (_aspectRatio >= 1.45f) {
			return DeviceAspectRatio.ratio_3x2;
		} else if (_aspectRatio >= 1.33f) {
			return DeviceAspectRatio.ratio_4x3;
		} else if (_aspectRatio >= 1.24f) {
			return DeviceAspectRatio.ratio_5x4;
		} else {
			return DeviceAspectRatio.ratio_16x9;
		}
	}
}
