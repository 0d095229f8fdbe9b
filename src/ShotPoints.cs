/*
 * Defines fixed muzzle layouts for guns: each preset gives where shots leave relative to the gun
 * and the angle each shot takes, for one to six muzzles. ShotPoints exposes each preset as a
 * static property that builds its RelativeShotPoints on first read, keeps it in a private static
 * field, and returns that same object on later reads. RelativeShotPoints holds each layout as two
 * lists filled from an eight-slot constructor, which drops zero positions but keeps all eight
 * angles. Readers pair shotPoints[i] with shotAngles[i]. That pairing holds only while unused
 * slots come last, as in every preset here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no instance state. Each preset pairs one private static field with one getter, and the
/// getter fills the field the first time it finds it null.
/// </summary>
public class ShotPoints
{
  // default
  private static RelativeShotPoints _relativeOfDefaultGun;
  /// <summary>
  /// Single muzzle straight ahead at y 0.288 with angle 0. The constructor keeps one point but all
  /// eight angles, so shotPoints.Count is 1 while shotAngles.Count is 8.
  /// </summary>
  public static RelativeShotPoints RelativeOfDefaultGun {
    get {
      // The null check means the layout is built only on the first read. Because the lists are
      // public and mutable, a change a caller makes to them is seen by every later reader of this
      // property.
      if (_relativeOfDefaultGun == null)
      {
        _relativeOfDefaultGun = new RelativeShotPoints(
          new Vector2(0f, 0.288f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 0, 0, 0, 0);
      }
      return _relativeOfDefaultGun;
    }
  }

  // largeFront
  private static RelativeShotPoints _relativeOfLargeFrontGun;
  /// <summary>
  /// Same single forward muzzle as the default gun, but 0.024 nearer the centre (y 0.264 against
  /// 0.288).
  /// </summary>
  public static RelativeShotPoints RelativeOfLargeFrontGun {
    get {
      if (_relativeOfLargeFrontGun == null)
      {
        _relativeOfLargeFrontGun = new RelativeShotPoints(
          new Vector2(0f, 0.264f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 0, 0, 0, 0);
      }
      return _relativeOfLargeFrontGun;
    }
  }

  // 2S
  private static RelativeShotPoints _relativeOfTwoTileGun;
  /// <summary>
  /// Two muzzles 0.1 apart at y 0.288, with angles 6 and -6. The left muzzle (x -0.05) gets the
  /// positive value and the right one the negative, the same left and right sign pattern the other
  /// presets follow.
  /// </summary>
  public static RelativeShotPoints RelativeOfTwoTileGun {
    get {
      if (_relativeOfTwoTileGun == null)
      {
        _relativeOfTwoTileGun = new RelativeShotPoints(
          new Vector2(-0.05f, 0.288f),
          new Vector2(0.05f, 0.288f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          6, -6, 0, 0, 0, 0, 0, 0);
      }
      return _relativeOfTwoTileGun;
    }
  }

  /// <summary>
  /// Backing field for the getter below; it stays null until that getter is first read.
  /// </summary>
  private static RelativeShotPoints _relativeOfcifteGr1;
  /// <summary>
  /// Two muzzles at x -0.15 and 0.15, y 0.3, both with angle 0, so both shots share one angle,
  /// unlike the angled pair in RelativeOfTwoTileGun.
  /// </summary>
  public static RelativeShotPoints RelativeOfcifteGr1 {
    get {
      if (_relativeOfcifteGr1 == null)
      {
        _relativeOfcifteGr1 = new RelativeShotPoints(
          new Vector2(-0.15f, 0.3f),
          new Vector2(0.15f, 0.3f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 0, 0, 0, 0);
      }
      return _relativeOfcifteGr1;
    }
  }

  // long
  private static RelativeShotPoints _relativeOflongThinGun;
  /// <summary>
  /// Single muzzle at y 0.44, the farthest forward of the one-muzzle presets (the default gun's is
  /// at 0.288).
  /// </summary>
  public static RelativeShotPoints RelativeOflongThinGun {
    get {
      if (_relativeOflongThinGun == null)
      {
        _relativeOflongThinGun = new RelativeShotPoints(
          new Vector2(0f, 0.44f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 0, 0, 0, 0);
      }
      return _relativeOflongThinGun;
    }
  }

  // 3S3
  private static RelativeShotPoints _relativeOfTripleOneSide;
  /// <summary>
  /// Three forward muzzles: the centre one at y 0.55 sits 0.1 ahead of the side ones at 0.45.
  /// Angles 18, 0, -18 run left to right.
  /// </summary>
  public static RelativeShotPoints RelativeOfTripleOneSide {
    get {
      if (_relativeOfTripleOneSide == null)
      {
        _relativeOfTripleOneSide = new RelativeShotPoints(
          new Vector2(-0.2f, 0.45f),
          new Vector2(0f, 0.55f),
          new Vector2(0.2f, 0.45f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          18, 0, -18, 0, 0, 0, 0, 0);
      }
      return _relativeOfTripleOneSide;
    }
  }

  // 3E
  private static RelativeShotPoints _relativeOfTripleEqualAngle;
  /// <summary>
  /// Three muzzles spaced evenly around the gun: front (0, 0.3) with 0, right-rear (0.35, -0.2)
  /// with -120, left-rear (-0.35, -0.2) with 120. The slots list them front, right, left.
  /// </summary>
  public static RelativeShotPoints RelativeOfTripleEqualAngle {
    get {
      if (_relativeOfTripleEqualAngle == null)
      {
        _relativeOfTripleEqualAngle = new RelativeShotPoints(
          new Vector2(0f, 0.3f),
          new Vector2(0.35f, -0.2f),
          new Vector2(-0.35f, -0.2f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, -120, 120, 0, 0, 0, 0, 0);
      }
      return _relativeOfTripleEqualAngle;
    }
  }

  // 2S1F
  private static RelativeShotPoints _relativeOfTripleTwoOne;
  /// <summary>
  /// Forward pair at x ±0.15, y 0.34 with angle 0, plus one rear muzzle at (0, -0.34) with 180,
  /// mirroring the pair's distance.
  /// </summary>
  public static RelativeShotPoints RelativeOfTripleTwoOne {
    get {
      if (_relativeOfTripleTwoOne == null)
      {
        _relativeOfTripleTwoOne = new RelativeShotPoints(
          new Vector2(-0.15f, 0.34f),
          new Vector2(0.15f, 0.34f),
          new Vector2(0f, -0.34f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 180, 0, 0, 0, 0, 0);
      }
      return _relativeOfTripleTwoOne;
    }
  }

  // F2S1F
  private static RelativeShotPoints _relativeOfTripleFanTwoOne;
  /// <summary>
  /// Same shape as RelativeOfTripleTwoOne, but the forward pair is narrower (x ±0.1, y 0.35) and
  /// angled 6 and -6 instead of 0.
  /// </summary>
  public static RelativeShotPoints RelativeOfTripleFanTwoOne {
    get {
      if (_relativeOfTripleFanTwoOne == null)
      {
        _relativeOfTripleFanTwoOne = new RelativeShotPoints(
          new Vector2(-0.1f, 0.35f),
          new Vector2(0.1f, 0.35f),
          new Vector2(0f, -0.35f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          6, -6, 180, 0, 0, 0, 0, 0);
      }
      return _relativeOfTripleFanTwoOne;
    }
  }

  // LF1S1F
  private static RelativeShotPoints _relativeOfTripleLargeForward;
  /// <summary>
  /// Front muzzle at (0, 0.4) with angle 0, and two side muzzles at x ±0.35, y 0.03. The left one
  /// takes 45 and the right one -45.
  /// </summary>
  public static RelativeShotPoints RelativeOfTripleLargeForward {
    get {
      if (_relativeOfTripleLargeForward == null)
      {
        _relativeOfTripleLargeForward = new RelativeShotPoints(
          new Vector2(0f, 0.4f),
          new Vector2(-0.35f, 0.03f),
          new Vector2(0.35f, 0.03f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 45, -45, 0, 0, 0, 0, 0);
      }
      return _relativeOfTripleLargeForward;
    }
  }

  // 2P1F
  private static RelativeShotPoints _relativeOfTripleForwardThreeShot;
  /// <summary>
  /// Three forward muzzles, all with angle 0. The centre one at y 0.44 is 0.1 ahead of the pair at
  /// 0.34, so all shots share one angle.
  /// </summary>
  public static RelativeShotPoints RelativeOfTripleForwardThreeShot {
    get {
      if (_relativeOfTripleForwardThreeShot == null)
      {
        _relativeOfTripleForwardThreeShot = new RelativeShotPoints(
          new Vector2(-0.15f, 0.34f),
          new Vector2(0.15f, 0.34f),
          new Vector2(0f, 0.44f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 0, 0, 0, 0);
      }
      return _relativeOfTripleForwardThreeShot;
    }
  }

  // 4S
  private static RelativeShotPoints _relativeOfFourTileGun;
  /// <summary>
  /// Four muzzles, each 0.44 from the centre along an axis, listed clockwise: front 0, right -90,
  /// back 180, left 90.
  /// </summary>
  public static RelativeShotPoints RelativeOfFourTileGun {
    get {
      if (_relativeOfFourTileGun == null)
      {
        _relativeOfFourTileGun = new RelativeShotPoints(
          new Vector2(0f, 0.44f),
          new Vector2(0.44f, 0f),
          new Vector2(0f, -0.44f),
          new Vector2(-0.44f, 0f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, -90, 180, 90, 0, 0, 0, 0);
      }
      return _relativeOfFourTileGun;
    }
  }

  // 4S2
  private static RelativeShotPoints _relativeOfFourTwoTwo;
  /// <summary>
  /// A front pair and a rear pair at x ±0.15, y ±0.37. The rear points are listed right (0.15) then
  /// left (-0.15), and both take 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfFourTwoTwo {
    get {
      if (_relativeOfFourTwoTwo == null)
      {
        _relativeOfFourTwoTwo = new RelativeShotPoints(
          new Vector2(-0.15f, 0.37f),
          new Vector2(0.15f, 0.37f),
          new Vector2(0.15f, -0.37f),
          new Vector2(-0.15f, -0.37f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 180, 180, 0, 0, 0, 0);
      }
      return _relativeOfFourTwoTwo;
    }
  }

  // 4S3S1
  private static RelativeShotPoints _relativeOfFourthreeOne;
  /// <summary>
  /// The first three slots repeat RelativeOfTripleOneSide exactly (angles 18, 0, -18). A fourth
  /// rear muzzle at (0, -0.45) with 180 is added.
  /// </summary>
  public static RelativeShotPoints RelativeOfFourthreeOne {
    get {
      if (_relativeOfFourthreeOne == null)
      {
        _relativeOfFourthreeOne = new RelativeShotPoints(
          new Vector2(-0.2f, 0.45f),
          new Vector2(0f, 0.55f),
          new Vector2(0.2f, 0.45f),
          new Vector2(0f, -0.45f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          18, 0, -18, 180, 0, 0, 0, 0);
      }
      return _relativeOfFourthreeOne;
    }
  }

  // LF2S1F
  private static RelativeShotPoints _relativeOfFourLargeForward;
  /// <summary>
  /// Front pair at x ±0.125, y 0.44 with angle 0, plus side muzzles at x ±0.39, y 0. The left side
  /// takes 45 and the right side -45.
  /// </summary>
  public static RelativeShotPoints RelativeOfFourLargeForward {
    get {
      if (_relativeOfFourLargeForward == null)
      {
        _relativeOfFourLargeForward = new RelativeShotPoints(
          new Vector2(-0.125f, 0.44f),
          new Vector2(0.125f, 0.44f),
          new Vector2(-0.39f, 0f),
          new Vector2(0.39f, 0f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 45, -45, 0, 0, 0, 0);
      }
      return _relativeOfFourLargeForward;
    }
  }

  // 3P1
  private static RelativeShotPoints _relativeOfFourForwardThreeOne;
  /// <summary>
  /// Forward pair at y 0.37 and a centre muzzle 0.1 further ahead at 0.47, all at 0, plus one rear
  /// muzzle at (0, -0.37) with 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfFourForwardThreeOne {
    get {
      if (_relativeOfFourForwardThreeOne == null)
      {
        _relativeOfFourForwardThreeOne = new RelativeShotPoints(
          new Vector2(-0.15f, 0.37f),
          new Vector2(0.15f, 0.37f),
          new Vector2(0f, 0.47f),
          new Vector2(0f, -0.37f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 180, 0, 0, 0, 0);
      }
      return _relativeOfFourForwardThreeOne;
    }
  }

  // F2S2F
  private static RelativeShotPoints _relativeOfFourFanTwoTwo;
  /// <summary>
  /// Front pair at x ±0.1, y 0.35, angled 6 and -6. The rear pair mirrors it at y -0.35: the rear
  /// right (0.1) takes -172 and the rear left takes 172, each 8 away from 180 on opposite sides.
  /// </summary>
  public static RelativeShotPoints RelativeOfFourFanTwoTwo {
    get {
      if (_relativeOfFourFanTwoTwo == null)
      {
        _relativeOfFourFanTwoTwo = new RelativeShotPoints(
          new Vector2(-0.1f, 0.35f),
          new Vector2(0.1f, 0.35f),
          new Vector2(0.1f, -0.35f),
          new Vector2(-0.1f, -0.35f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          6, -6, -172, 172, 0, 0, 0, 0);
      }
      return _relativeOfFourFanTwoTwo;
    }
  }

  // 5S2E3S
  private static RelativeShotPoints _relativeOfFive2same3equal;
  /// <summary>
  /// Front pair at x ±0.125, y 0.48 with 0, then clockwise: right (0.48, -0.1) with -90, back (0,
  /// -0.48) with 180, left (-0.48, -0.1) with 90.
  /// </summary>
  public static RelativeShotPoints RelativeOfFive2same3equal {
    get {
      if (_relativeOfFive2same3equal == null)
      {
        _relativeOfFive2same3equal = new RelativeShotPoints(
          new Vector2(-0.125f, 0.48f),
          new Vector2(0.125f, 0.48f),
          new Vector2(0.48f, -0.1f),
          new Vector2(0f, -0.48f),
          new Vector2(-0.48f, -0.1f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, -90, 180, 90, 0, 0, 0);
      }
      return _relativeOfFive2same3equal;
    }
  }

  // 5S3S2S
  private static RelativeShotPoints _relativeOfFive3same2same;
  /// <summary>
  /// Three forward muzzles at 0 (pair at y 0.4, centre at 0.55), plus a rear pair at x ±0.1419, y
  /// -0.385, both with 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfFive3same2same {
    get {
      if (_relativeOfFive3same2same == null)
      {
        _relativeOfFive3same2same = new RelativeShotPoints(
          new Vector2(-0.15f, 0.4f),
          new Vector2(0.15f, 0.4f),
          new Vector2(0f, 0.55f),
          new Vector2(0.1419f, -0.385f),
          new Vector2(-0.1419f, -0.385f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 180, 180, 0, 0, 0);
      }
      return _relativeOfFive3same2same;
    }
  }

  // 5S4fun1
  private static RelativeShotPoints _relativeOfFive4fun1;
  /// <summary>
  /// Four front muzzles fanned 18, 6, -6, -18 from left to right. The inner two sit 0.1 further
  /// forward than the outer two. One rear muzzle takes 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfFive4fun1 {
    get {
      if (_relativeOfFive4fun1 == null)
      {
        _relativeOfFive4fun1 = new RelativeShotPoints(
          new Vector2(-0.3f, 0.45f),
          new Vector2(-0.1f, 0.55f),
          new Vector2(0.1f, 0.55f),
          new Vector2(0.3f, 0.45f),
          new Vector2(0f, -0.45f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          18, 6, -6, -18, 180, 0, 0, 0);
      }
      return _relativeOfFive4fun1;
    }
  }

  // LE4S
  private static RelativeShotPoints _relativeOfFiveLargeEqualAngle;
  /// <summary>
  /// Five muzzles with angles in steps of 75: front (0, 0.48) at 0, left (-0.46, 0.08) at 75, right
  /// at -75, rear-right (0.27, -0.44) at -150, rear-left at 150.
  /// </summary>
  public static RelativeShotPoints RelativeOfFiveLargeEqualAngle {
    get {
      if (_relativeOfFiveLargeEqualAngle == null)
      {
        _relativeOfFiveLargeEqualAngle = new RelativeShotPoints(
          new Vector2(0f, 0.48f),
          new Vector2(-0.46f, 0.08f),
          new Vector2(0.46f, 0.08f),
          new Vector2(0.27f, -0.44f),
          new Vector2(-0.27f, -0.44f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 75, -75, -150, 150, 0, 0, 0);
      }
      return _relativeOfFiveLargeEqualAngle;
    }
  }

  // 5P4S1
  private static RelativeShotPoints _relativeOfFiveForwardFourOne;
  /// <summary>
  /// Four forward muzzles all at angle 0. The inner pair at x ±0.09 sits 0.1 ahead of the outer
  /// pair at ±0.18. One rear muzzle at (0, -0.4) takes 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfFiveForwardFourOne {
    get {
      if (_relativeOfFiveForwardFourOne == null)
      {
        _relativeOfFiveForwardFourOne = new RelativeShotPoints(
          new Vector2(-0.18f, 0.4f),
          new Vector2(-0.09f, 0.5f),
          new Vector2(0.09f, 0.5f),
          new Vector2(0.18f, 0.4f),
          new Vector2(0f, -0.4f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 180, 0, 0, 0);
      }
      return _relativeOfFiveForwardFourOne;
    }
  }

  // F5S3S2
  private static RelativeShotPoints _relativeOfFiveFanThreeTwo;
  /// <summary>
  /// Front fan of three at 14, 0, -14, with the centre 0.25 further forward. Rear pair at x ±0.1, y
  /// -0.5: right takes -173, left takes 173.
  /// </summary>
  public static RelativeShotPoints RelativeOfFiveFanThreeTwo {
    get {
      if (_relativeOfFiveFanThreeTwo == null)
      {
        _relativeOfFiveFanThreeTwo = new RelativeShotPoints(
          new Vector2(-0.35f, 0.35f),
          new Vector2(0f, 0.6f),
          new Vector2(0.35f, 0.35f),
          new Vector2(0.1f, -0.5f),
          new Vector2(-0.1f, -0.5f),
          Vector2.zero,
          Vector2.zero,
          Vector2.zero,
          14, 0, -14, -173, 173, 0, 0, 0);
      }
      return _relativeOfFiveFanThreeTwo;
    }
  }

  // 6S3E
  private static RelativeShotPoints _relativeOfSixThreeEqual;
  /// <summary>
  /// Front pair at 0, then a right pair ((0.47, -0.3) and (0.32, -0.5)) both at -120, and a
  /// mirrored left pair both at 120. This gives three groups set 120 apart.
  /// </summary>
  public static RelativeShotPoints RelativeOfSixThreeEqual {
    get {
      if (_relativeOfSixThreeEqual == null)
      {
        _relativeOfSixThreeEqual = new RelativeShotPoints(
          new Vector2(-0.125f, 0.5f),
          new Vector2(0.125f, 0.5f),
          new Vector2(0.47f, -0.3f),
          new Vector2(0.32f, -0.5f),
          new Vector2(-0.47f, -0.3f),
          new Vector2(-0.32f, -0.5f),
          Vector2.zero,
          Vector2.zero,
          0, 0, -120, -120, 120, 120, 0, 0);
      }
      return _relativeOfSixThreeEqual;
    }
  }

  // 6S4S2
  private static RelativeShotPoints _relativeOfSix4same2same;
  /// <summary>
  /// Four forward muzzles all at 0, laid out like RelativeOfFiveForwardFourOne but with the inner
  /// pair at y 0.55. A rear pair at x ±0.17, y -0.44 both take 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfSix4same2same {
    get {
      if (_relativeOfSix4same2same == null)
      {
        _relativeOfSix4same2same = new RelativeShotPoints(
          new Vector2(-0.18f, 0.4f),
          new Vector2(-0.09f, 0.55f),
          new Vector2(0.09f, 0.55f),
          new Vector2(0.18f, 0.4f),
          new Vector2(0.17f, -0.44f),
          new Vector2(-0.17f, -0.44f),
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 180, 180, 0, 0);
      }
      return _relativeOfSix4same2same;
    }
  }

  // 6fan4same2S
  private static RelativeShotPoints _relativeOfSix4fan2fan;
  /// <summary>
  /// Front fan of four at 18, 6, -6, -18 from left to right. Rear pair at x ±0.1, y -0.5: right
  /// takes -171, left takes 171.
  /// </summary>
  public static RelativeShotPoints RelativeOfSix4fan2fan {
    get {
      if (_relativeOfSix4fan2fan == null)
      {
        _relativeOfSix4fan2fan = new RelativeShotPoints(
          new Vector2(-0.38f, 0.5f),
          new Vector2(-0.13f, 0.6f),
          new Vector2(0.13f, 0.6f),
          new Vector2(0.38f, 0.5f),
          new Vector2(0.1f, -0.5f),
          new Vector2(-0.1f, -0.5f),
          Vector2.zero,
          Vector2.zero,
          18, 6, -6, -18, -171, 171, 0, 0);
      }
      return _relativeOfSix4fan2fan;
    }
  }

  // LE2S
  private static RelativeShotPoints _relativeOfSixLargeEqualAngle;
  /// <summary>
  /// Neighbouring angles differ by 45 or 90: for example (0.46, 0.27) takes -45 and (0.46, -0.27)
  /// takes -135, and the front and back pair 0 and 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfSixLargeEqualAngle {
    get {
      if (_relativeOfSixLargeEqualAngle == null)
      {
        // Six muzzles go clockwise from the front; the left ones mirror the right ones.
        _relativeOfSixLargeEqualAngle = new RelativeShotPoints(
          new Vector2(0f, 0.5f),
          new Vector2(0.46f, 0.27f),
          new Vector2(0.46f, -0.27f),
          new Vector2(0f, -0.5f),
          new Vector2(-0.46f, -0.27f),
          new Vector2(-0.46f, 0.27f),
          Vector2.zero,
          Vector2.zero,
          0, -45, -135, 180, 135, 45, 0, 0);
      }
      return _relativeOfSixLargeEqualAngle;
    }
  }

  // 6P3
  private static RelativeShotPoints _relativeOfSixForwardThreeThree;
  /// <summary>
  /// Three forward muzzles at 0 mirrored by three rear ones at 180. The rear slots run right, left,
  /// then centre, not the forward order.
  /// </summary>
  public static RelativeShotPoints RelativeOfSixForwardThreeThree {
    get {
      if (_relativeOfSixForwardThreeThree == null)
      {
        _relativeOfSixForwardThreeThree = new RelativeShotPoints(
          new Vector2(-0.15f, 0.44f),
          new Vector2(0.15f, 0.44f),
          new Vector2(0f, 0.6f),
          new Vector2(0.15f, -0.44f),
          new Vector2(-0.15f, -0.44f),
          new Vector2(0f, -0.6f),
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 180, 180, 180, 0, 0);
      }
      return _relativeOfSixForwardThreeThree;
    }
  }

  // F6S3
  private static RelativeShotPoints _relativeOfSixFanThreeThree;
  /// <summary>
  /// Front fan at 14, 0, -14. Rear three take -170 (right), 180 (centre) and 170 (left). The rear
  /// centre at y -0.55 sits 0.05 further back than the rear sides.
  /// </summary>
  public static RelativeShotPoints RelativeOfSixFanThreeThree {
    get {
      if (_relativeOfSixFanThreeThree == null)
      {
        _relativeOfSixFanThreeThree = new RelativeShotPoints(
          new Vector2(-0.4f, 0.4f),
          new Vector2(0f, 0.6f),
          new Vector2(0.4f, 0.4f),
          new Vector2(0.31f, -0.5f),
          new Vector2(0f, -0.55f),
          new Vector2(-0.31f, -0.5f),
          Vector2.zero,
          Vector2.zero,
          14, 0, -14, -170, 180, 170, 0, 0);
      }
      return _relativeOfSixFanThreeThree;
    }
  }

  // 6P5
  private static RelativeShotPoints _relativeOfSixForwardFiveOne;
  /// <summary>
  /// Five forward muzzles at 0 plus one rear at 180. Slot order does not follow position: the
  /// centre (0, 0.35) comes third, between the pair at 0.44 and the tips at 0.64.
  /// </summary>
  public static RelativeShotPoints RelativeOfSixForwardFiveOne {
    get {
      if (_relativeOfSixForwardFiveOne == null)
      {
        _relativeOfSixForwardFiveOne = new RelativeShotPoints(
          new Vector2(-0.18f, 0.44f),
          new Vector2(0.18f, 0.44f),
          new Vector2(0f, 0.35f),
          new Vector2(0.1f, 0.64f),
          new Vector2(-0.1f, 0.64f),
          new Vector2(0f, -0.44f),
          Vector2.zero,
          Vector2.zero,
          0, 0, 0, 0, 0, 180, 0, 0);
      }
      return _relativeOfSixForwardFiveOne;
    }
  }

  // F6S5
  private static RelativeShotPoints _relativeOfSixFanFiveOne;
  /// <summary>
  /// Five front muzzles fanned 22, 11, 0, -11, -22 from left to right, with the centre furthest
  /// forward at y 0.6. One rear muzzle at (0, -0.5) takes 180.
  /// </summary>
  public static RelativeShotPoints RelativeOfSixFanFiveOne {
    get {
      if (_relativeOfSixFanFiveOne == null)
      {
        _relativeOfSixFanFiveOne = new RelativeShotPoints(
          new Vector2(-0.5f, 0.3f),
          new Vector2(-0.25f, 0.4f),
          new Vector2(0f, 0.6f),
          new Vector2(0.25f, 0.4f),
          new Vector2(0.5f, 0.3f),
          new Vector2(0f, -0.5f),
          Vector2.zero,
          Vector2.zero,
          22, 11, 0, -11, -22, 180, 0, 0);
      }
      return _relativeOfSixFanFiveOne;
    }
  }
}

/// <summary>
/// Holds one layout as two lists read by the same index. The lists can differ in length, so code
/// that walks them should count by shotPoints.
/// </summary>
public class RelativeShotPoints
{
  /// <summary>
  /// Muzzle offsets relative to the gun, one per real muzzle. Its length is the muzzle count.
  /// </summary>
  public List<Vector2> shotPoints;
  /// <summary>
  /// Shot angle per muzzle, matched to shotPoints by index. After the eight-slot constructor it
  /// always has eight entries.
  /// </summary>
  public List<int> shotAngles;

  /// <summary>
  /// Starts with both lists empty. A caller filling them by hand must keep each point and its angle
  /// at the same index.
  /// </summary>
  public RelativeShotPoints()
  {
    shotPoints = new List<Vector2>();
    shotAngles = new List<int>();
  }
  
  /// <summary>
  /// Worked case, RelativeOfTwoTileGun: slots (-0.05, 0.288), (0.05, 0.288) and six zeros with
  /// angles 6, -6 and six zeros give shotPoints of two entries and shotAngles [6, -6, 0, 0, 0, 0,
  /// 0, 0].
  /// </summary>
  public RelativeShotPoints(
    Vector2 s1,
    Vector2 s2,
    Vector2 s3,
    Vector2 s4,
    Vector2 s5,
    Vector2 s6,
    Vector2 s7,
    Vector2 s8,
    int a1, int a2, int a3, int a4, int a5, int a6, int a7, int a8)
  {
    shotPoints = new List<Vector2>();
    shotAngles = new List<int>();
    // Angles are added for all eight slots with no check, so unused slots still leave zero angles
    // at the end of the list. shotAngles.Count says nothing about how many muzzles exist.
    shotAngles.Add(a1);
    shotAngles.Add(a2);
    shotAngles.Add(a3);
    shotAngles.Add(a4);
    shotAngles.Add(a5);
    shotAngles.Add(a6);
    shotAngles.Add(a7);
    shotAngles.Add(a8);

    // A zero vector marks an unused slot. Unity's Vector2 inequality is approximate, so a point at
    // or very near the origin is also dropped, and a muzzle cannot sit at the gun's centre. If a
    // zero slot came before a filled one, later points would shift down an index while their
    // angles stay put.
    if (s1 != Vector2.zero)
    {
      shotPoints.Add(s1);
    }
    
    if (s2 != Vector2.zero)
    {
      shotPoints.Add(s2);
    }
    
    if (s3 != Vector2.zero)
    {
      shotPoints.Add(s3);
    }
    
    if (s4 != Vector2.zero)
    {
      shotPoints.Add(s4);
    }
    
    if (s5 != Vector2.zero)
    {
      shotPoints.Add(s5);
    }
    
    if (s6 != Vector2.zero)
    {
      shotPoints.Add(s6);
    }
    
    // No preset in ShotPoints fills slots seven or eight, so for those presets these last two
    // checks add nothing.
    if (s7 != Vector2.zero)
    {
      shotPoints.Add(s7);
    }
    
    if (s8 != Vector2.zero)
    {
      shotPoints.Add(s8);
    }
  }
}
