/*
 * Keeps a viewer's pose as Position, TargetPos and the _front/_up vectors, plus the field of view,
 * viewport size, projection type, navigation style and a rotation pivot. Mouse drags come in as
 * screen points. UpdateVectorsRotate, UpdateVectorsPan and UpdateVectorsDolly turn them into moves
 * of Position, TargetPos and _up, and GetViewMatrix and GetProjectionMatrix rebuild the matrices
 * from that state on every call. InitCameraPos should run first, because it sets TargetPosZero,
 * the pivot and _modelLength, which the clip planes and axis snapping depend on. ChangeMode snaps
 * the view to a world axis and stores _mode; _mode 2 makes the rotate call and the two-vector
 * UpdateCameraPos return without changing anything.
 */
using OpenTK;
using OpenTK.Graphics;
using System;

namespace DrareVio
{
	/// <summary>
	/// カメラ部
	/// </summary>
	public class Camera
	{
		// カメラ姿勢
		Vector3d _front = -Vector3d.UnitY;
		/// <summary>
		/// _right is rebuilt from Cross(_front, _up) only in UpdateVectorsDolly and
		/// UpdateCameraPos; the other moves leave it as it was.
		/// </summary>
		Vector3d _up = Vector3d.UnitZ;
		Vector3d _right = Vector3d.UnitX;
		/// <summary>
		/// Stored in radians; the Fov property reads and writes degrees.
		/// </summary>
		double _fov = MathHelper.PiOver6;   //画角[rad]
		/// <summary>
		/// Only two values change behaviour in this class: 2 makes rotation and
		/// UpdateCameraPos(cmVec, upVec) return early, and 3 makes ChangeMode keep the current
		/// axes.
		/// </summary>
		int _mode = 3;	  //0:state, 1:change in progress, 2:state change completed, 3:do nothing

		//クリップ面
		double _near = 0.1;
		/// <summary>
		/// Both clip distances are recomputed on every GetProjectionMatrix call, so the initial
		/// values only matter before the first call.
		/// </summary>
		double _far = 1000;

		//視点
		int[] _viewport = new int[4] { 0, 0, 100, 100 };//0:X 1:Y 2:SizeX 3:SizeY

		//Camera Type
		int _type = 1;//0:perspectiove 1:orthognolog
		/// <summary>
		/// Any value other than 0 or 1 falls through to the trackball that turns about world Z.
		/// </summary>
		int _navi = 2;//0:round 1:trackball 2:trackball_z

		//Camera center
		int _rotateCenterSw;
		/// <summary>
		/// Pivot for rotation and the origin for the offset used by UpdateCameraPos(cmVec, upVec).
		/// </summary>
		Vector3d _rotateCenterPos = Vector3d.Zero;
		/// <summary>
		/// Sets the clip-plane margin, the perspective dolly limit and the starting distance from
		/// InitCameraPos.
		/// </summary>
		double _modelLength = 10.0;
		/// <summary>
		/// Scales drags, so at 1.0 a drag across the full viewport width turns the view by 2π.
		/// </summary>
		double _rotateSpeed = 1.0;

		/// <summary>
		/// カメラ投影
		/// </summary>
		public int Type { get => _type; set => _type = value; }
		/// <summary>
		/// 操作方法(Orbit or Trackball)
		/// </summary>
		public int Navi { get => _navi; set => _navi = value; }
		/// <summary>
		/// カメラ視点
		/// </summary>
		public Vector3d Position { get; set; }

		/// <summary>
		/// カメラ姿勢
		/// </summary>
		public Vector3d Front
		{
			get
			{
				return _front;
			}
			set
			{
				_front = value;
			}
		}

		/// <summary>
		/// カメラ姿勢(上方向ベクトル))
		/// </summary>
		public Vector3d Up
		{
			get
			{
				return _up;
			}
			set
			{
				_up = value;
			}
		}

		/// <summary>
		/// カメラ姿勢(右方向ベクトル)
		/// </summary>
		public Vector3d Right
		{
			get
			{
				return _right;
			}
		}

		/// <summary>
		/// 注視点
		/// </summary>
		public Vector3d TargetPos { get; set; }

		/// <summary>
		/// 平行移動前の注視点
		/// </summary>
		public Vector3d TargetPosZero { private get; set; }

		/// <summary>
		/// 画角[deg]
		/// </summary>
		public double Fov
		{
			get => MathHelper.RadiansToDegrees(_fov);
			set
			{
				// Clamped to 1–45 degrees; setting 60 stores π/4.
				var angle = MathHelper.Clamp(value, 1.0, 45.0);
				_fov = MathHelper.DegreesToRadians(angle);
			}
		}

		/// <summary>
		/// モデル大きさ(バウンディング矩形の対角線長さ)
		/// </summary>
		public double ModelLength
		{
			get
			{
				return _modelLength;
			}
			set
			{
				_modelLength = value;
			}
		}

		/// <summary>
		/// 回転中心
		/// </summary>
		public Vector3d RotateCenterPos
		{
			get
			{
				return _rotateCenterPos;
			}
			set
			{
				_rotateCenterPos = value;
			}
		}

		/// <summary>
		/// 回転中心フラグ(常に更新：0/平行移動のみ更新：1)
		/// </summary>
		public int RotateCenterSw
		{
			get
			{
				return _rotateCenterSw;
			}
			set
			{
				_rotateCenterSw = value;
				// 0 moves the pivot to the current target (UpdateVectorsPan also keeps it there),
				// 1 pins it to TargetPosZero, and other values leave the pivot where it is.
				if (_rotateCenterSw == 0)
				{
					_rotateCenterPos = TargetPos;
				}
				else if (_rotateCenterSw == 1)
				{
					_rotateCenterPos = TargetPosZero;
				}
			}
		}

		/// <summary>
		/// ビューポート横幅
		/// </summary>
		public int SizeX { get => _viewport[2]; set => _viewport[2] = value; }

		/// <summary>
		/// ビューポート縦幅
		/// </summary>
		public int SizeY { get => _viewport[3]; set => _viewport[3] = value; }

		/// <summary>
		/// 回転方向ベクトル算出
		/// </summary>
		/// <param name="RtStPos">スクリーン座標(回転開始位置)</param>
		/// <param name="RtEdPos">スクリーン座標(回転終了位置)</param>
		public void UpdateVectorsRotate(Vector2 RtStPos, Vector2 RtEdPos)
		{
			//操作中断
			if (_mode == 2)
			{
				// While _mode is 2 the drag is ignored, and _front is not recomputed either.
				return;
			}

			//CameraRが制御する時にのみ動作
			Vector2 step;
			double phi, theta;
			step = Vector2.Subtract(RtEdPos, RtStPos);

			// Example: SizeX 800 and a 200 px horizontal drag give theta = −2π·200/800 = −π/2 at
			// speed 1.0. A zero viewport size would divide by zero.
			theta = -(2.0 * Math.PI * step.X / SizeX * _rotateSpeed);
			phi = -(2.0 * Math.PI * step.Y / SizeY * _rotateSpeed);

			if (_navi == 0)
			{
				UpdateVectorsRotate_Orbit(phi, theta);
			}
			else if (_navi == 1)
			{
				UpdateVectorsRotate_Trackball(phi, theta, 0);
			}
			else
			{
				// After any branch, _front is re-derived from the moved Position and TargetPos, so
				// it stays a unit vector toward the target.
				UpdateVectorsRotate_Trackball(phi, theta, 1);
			}
			//ベクトル再計算
			_front = Vector3d.Subtract(TargetPos, Position).Normalized();
		}

		/// <summary>
		/// 回転方向ベクトル算出(x,y軸回転)
		/// </summary>
		/// <param name="phi"></param>
		/// <param name="theta"></param>
		private void UpdateVectorsRotate_Trackball(double phi, double theta, int upFixSw)
		{
			// The first column of the LookAt matrix (M11, M21, M31) is the camera's right axis in
			// world coordinates, which serves as the pitch axis.
			Matrix4d ViewMatrix = Matrix4d.LookAt(Position, TargetPos, _up);

			Vector3d cmVecX;
			cmVecX.X = ViewMatrix.M11;
			cmVecX.Y = ViewMatrix.M21;
			cmVecX.Z = ViewMatrix.M31;

			Quaterniond xquat = Quaterniond.FromAxisAngle(new Vector3d(cmVecX), phi);
			Quaterniond yquat;
			// 0 yaws about the camera's own _up, which gives free tumbling; otherwise it yaws
			// about world Z, which keeps Z as the vertical reference.
			if (upFixSw == 0)
			{
				yquat = Quaterniond.FromAxisAngle(new Vector3d(_up), theta);
			}
			else
			{
				yquat = Quaterniond.FromAxisAngle(new Vector3d(0d, 0d, 1d), theta);
			}
			// Quaternion product yquat·xquat applies the pitch first and then the yaw.
			Quaterniond q = Quaterniond.Multiply(yquat, xquat);

			// Position and target are rotated about _rotateCenterPos (subtract, rotate, add back)
			// by the same q, so their separation is preserved.
			Vector3d pos = (Vector3d.Transform(Position - _rotateCenterPos, q));
			pos = Vector3d.Add(_rotateCenterPos, pos);

			Vector3d target = (Vector3d.Transform(TargetPos - _rotateCenterPos, q));
			target = Vector3d.Add(_rotateCenterPos, target);

			// _up is turned by the same rotation so the orientation stays consistent with the new
			// view direction.
			Vector3d vecupp = Vector3d.Transform(_up, q);

			Position = pos;
			TargetPos = target;
			_up = vecupp;
		}

		/// <summary>
		/// 回転方向ベクトル算出(Orbit操作)
		/// </summary>
		/// <param name="phi"></param>
		/// <param name="theta"></param>
		private void UpdateVectorsRotate_Orbit(double phi, double theta)
		{
			Matrix4d ViewMatrix = Matrix4d.LookAt(Position, TargetPos, _up);

			Vector3d cmVecX;
			cmVecX.X = ViewMatrix.M11;
			cmVecX.Y = ViewMatrix.M21;
			cmVecX.Z = ViewMatrix.M31;

			//カメラ方向ベクトル
			Vector3d cmVec = Vector3d.Subtract(Position, TargetPos);

			//カメラ上方向計算
			double angleZ = Math.Atan2(cmVec.Y, cmVec.X);
			// angleX is the polar angle of the target-to-camera offset measured from +Z: 0 is
			// straight above and π straight below.
			double angleX = Math.Atan2(Math.Sqrt(cmVec.X * cmVec.X + cmVec.Y * cmVec.Y), cmVec.Z);

			// If the pitch would carry the polar angle past π or below about 0, phi is zeroed and
			// only the yaw is applied. Example: angleX 0.1 with phi −0.2 gives −0.1, so phi
			// becomes 0.
			angleX = angleX + phi;
			if (angleX > Math.PI) phi = 0.0;
			if (angleX < 0.00001) phi = 0.0;

			// Pitch about the camera's right axis is combined with yaw about world Z; both
			// positions and _up are then turned about the pivot as in the trackball mode.
			Matrix4d a = Matrix4d.CreateFromAxisAngle(new Vector3d(cmVecX), phi);
			Matrix4d b = Matrix4d.CreateFromAxisAngle(new Vector3d(0d, 0d, 1d), theta);
			Matrix4d c = Matrix4d.Mult(a, b);

			Vector3d pos;
			Vector3d target;
			Vector3d vecup;

			pos = (Vector3d.Transform(Position - _rotateCenterPos, c));
			pos = Vector3d.Add(_rotateCenterPos, pos);

			target = (Vector3d.Transform(TargetPos - _rotateCenterPos, c));
			target = Vector3d.Add(_rotateCenterPos, target);

			vecup = (Vector3d.Transform(_up, c));

			Position = pos;
			TargetPos = target;
			_up = vecup;
		}

		/// <summary>
		/// カメラ移動方向ベクトル算出
		/// </summary>
		/// <param name="panStart">スクリーン座標(開始位置)</param>
		/// <param name="panEnd">スクリーン座標(終了位置)</param>
		public void UpdateVectorsPan(Vector2 panStart, Vector2 panEnd)
		{
			// Collects the world-space offset from both axis helpers, which is then added to both
			// target and camera.
			Vector3d distance = Vector3d.Zero;

			Vector2 step = Vector2.Subtract(panEnd, panStart);

			if (_type == 0)
			{
				//透視投影の場合
				Vector3d dr = Vector3d.Subtract(Position, TargetPos);
				// The distance to the target times tan(fov/2) is half the visible height at the
				// target depth. Example: distance 10 and fov 30° give about 2.68, so the height is
				// 5.36; over SizeY 536 px one pixel moves about 0.01 units.
				double target_distance = dr.Length;
				target_distance *= Math.Tan((_fov / 2));
				UpdateVectorsPan_Left(2 * step.X * target_distance / SizeY, ref distance);
				UpdateVectorsPan_Up(2 * step.Y * target_distance / SizeY, ref distance);
			}
			else
			{
				//正射影の場合
				Matrix4d projectionMatrix = GetProjectionMatrix();
				// Recovers the orthographic extents from the matrix (M11 = 2/(r−l), M41 =
				// −(r+l)/(r−l)), so right−left is the visible width and step·width/SizeX converts
				// pixels to world units.
				double Range_left = -(1 + projectionMatrix.M41) / projectionMatrix.M11;
				double Range_right = (1 - projectionMatrix.M41) / projectionMatrix.M11;
				double Range_bom = -(1 + projectionMatrix.M42) / projectionMatrix.M22;
				double Range_top = (1 - projectionMatrix.M42) / projectionMatrix.M22;
				UpdateVectorsPan_Left(step.X * (Range_right - Range_left) / SizeX, ref distance);
				UpdateVectorsPan_Up(step.Y * (Range_top - Range_bom) / SizeY, ref distance);
			}

			//移動距離を加算
			TargetPos = Vector3d.Add(TargetPos, distance);
			Position = Vector3d.Add(Position, distance);
			// With RotateCenterSw 0 the pivot follows the panned target.
			if (_rotateCenterSw == 0)
			{
				_rotateCenterPos = TargetPos;
			}
		}

		/// <summary>
		/// カメラ移動方向ベクトル算出(左方向)
		/// </summary>
		/// <param name="distance">移動距離</param>
		/// <param name="pan">移動方向ベクトル</param>
		private void UpdateVectorsPan_Left(double distance, ref Vector3d pan)
		{
			// LookAt columns M11/M21/M31 give the camera's right axis. Scaling by −distance moves
			// the camera opposite to a positive horizontal step, so the scene follows the cursor.
			Vector3d cmVec;
			Matrix4d ViewMatrix = GetViewMatrix();
			cmVec.X = ViewMatrix.M11;//左方向ベクトルX
			cmVec.Y = ViewMatrix.M21;//左方向ベクトルY
			cmVec.Z = ViewMatrix.M31;//左方向ベクトルZ

			cmVec = Vector3d.Multiply(cmVec, -distance);

			pan = Vector3d.Add(pan, cmVec);
		}

		/// <summary>
		/// カメラ移動方向ベクトル算出(上方向)
		/// </summary>
		/// <param name="distance">移動距離</param>
		/// <param name="pan">移動方向ベクトル</param>
		private void UpdateVectorsPan_Up(double distance, ref Vector3d pan)
		{
			Vector3d upVec;
			Matrix4d ViewMatrix = GetViewMatrix();
			// The second column (M12/M22/M32) is the camera's up axis; here the step sign is kept
			// as given.
			upVec.X = ViewMatrix.M12;//上方向ベクトルX
			upVec.Y = ViewMatrix.M22;//上方向ベクトルY
			upVec.Z = ViewMatrix.M32;//上方向ベクトルZ

			upVec = Vector3d.Multiply(upVec, distance);

			pan = Vector3d.Add(pan, upVec);
		}

		/// <summary>
		/// カメラ前後移動方向ベクトル算出(前後方向)
		/// </summary>
		/// <param name="drawScale">移動割合</param>
		/// <param name="pnt">マウス位置(ビュー座標)</param>
		public void UpdateVectorsDolly(double drawScale, Vector2 pnt)
		{
			//画面中心からのマウスカーソル位置
			double posx = SizeX / 2 - pnt.X;
			// Offset of the cursor from the viewport centre in pixels; SizeX / 2 is integer
			// division.
			double posy = SizeY / 2 - pnt.Y;
			//法線座標
			posx /= SizeX;
			posy /= SizeY;
			// Converts the offset so the point under the cursor stays fixed while scaling.
			// Example: cursor at 3/4 width gives posx −0.25, and drawScale 0.5 turns it into
			// −0.25/0.5 + 0.25 = −0.25.
			posx = posx / drawScale - posx;
			posy = posy / drawScale - posy;

			//投影行列の係数から視錘台幅を求める
			Matrix4d projectionMatrix = GetProjectionMatrix();
			double kx, ky;
			double delta_x; double delta_y;
			Vector3d xy_move;
			Vector3d amount_move;

			if (_type == 0)
			{
				//透視投影
				double fovY = 2.0 * Math.Atan(1.0 / projectionMatrix.M22);
				// For a GL perspective matrix M43/(M33−1) gives the near distance and M43/(M33+1)
				// the far distance. The frustum height is taken at their mid depth, and the width
				// comes from the aspect ratio M22/M11.
				double n = projectionMatrix.M43 / (projectionMatrix.M33 - 1.0);
				double f = projectionMatrix.M43 / (projectionMatrix.M33 + 1.0);
				double ch = projectionMatrix.M22 / projectionMatrix.M11;
				ky = 2 * Math.Tan(fovY / 2) * (n + f) / 2.0;
				kx = ky * ch;
			}
			else
			{
				//正射影
				kx = 2.0 / projectionMatrix.M11;
				// In orthographic mode 2/M11 and 2/M22 are exactly the visible width and height.
				ky = 2.0 / projectionMatrix.M22;
			}

			//トラベリング係数を変換行列Yに乗ずる
			delta_x = -posx * kx;
			delta_y = posy * ky;

			//トラベリングに伴う操作者姿勢に対する移動ベクトル
			_right = Vector3d.Cross(_front, _up);
			xy_move = _right * delta_x;
			xy_move = _up * delta_y + xy_move;
			Position += xy_move;
			TargetPos += xy_move;

			//前後移動処理
			Vector3d cmTarget = Vector3d.Subtract(Position, TargetPos);
			// Scales the camera-to-target offset: drawScale 0.5 halves the distance (moves in) and
			// 2 doubles it.
			amount_move = Vector3d.Multiply(cmTarget, drawScale);
			Position = Vector3d.Add(amount_move, TargetPos);
			if (_type == 0)
			{
				//透視投影の場合は後進で原点を越えないＨ側制限処理
				if (Vector3d.Subtract(Position, TargetPos).Length < _modelLength / 2.0)
				{
					// When a perspective camera comes closer than half the model length, the
					// target is pushed ahead along _front to that distance. Further dollies then
					// keep advancing instead of stalling at the target.
					double distance = _modelLength / 2.0;
					TargetPos = Position + _front * distance;
				}
			}
		}

		/// <summary>
		/// カメラ初期設定
		/// </summary>
		/// <param name="modelCenter">モデル中心点</param>
		/// <param name="modelLength">モデル対角線長さ</param>
		public void InitCameraPos(Vector3d modelCenter, double modelLength)
		{
			//視線方向
			TargetPos = modelCenter;
			// TargetPosZero is kept as the reference point for the clip planes, for ChangeMode and
			// for RotateCenterSw 1.
			TargetPosZero = modelCenter;
			_rotateCenterPos = modelCenter;
			_modelLength = modelLength;
			Vector3d direction;
			// Unit direction at 15° elevation and 225° azimuth. The camera sits 2×modelLength from
			// the centre, so a model length of 10 puts it 20 units away.
			double anglexy = 15.0;
			double anglez = 225.0;//水平方向の角度[degree]
			direction.X = (Math.Cos(anglexy * Math.PI / 180.0) * Math.Cos(anglez * Math.PI / 180.0));
			direction.Y = (Math.Cos(anglexy * Math.PI / 180.0) * Math.Sin(anglez * Math.PI / 180.0));
			direction.Z = (Math.Sin(anglexy * Math.PI / 180.0));
			Position = TargetPos + (direction * _modelLength * 2.0);
			_front = Vector3d.Subtract(TargetPos, Position).Normalized();

			//上方向
			anglexy = 90.0 + 15.0;//下方向を基準に水平方向に15度加算
			// Same azimuth with elevation 90° more than the view direction, so _up is a unit
			// vector perpendicular to the line of sight and tilted toward +Z.
			anglez = 225.0;//水平方向の角度[degree]
			_up.X = (Math.Cos(anglexy * Math.PI / 180.0) * Math.Cos(anglez * Math.PI / 180.0));
			_up.Y = (Math.Cos(anglexy * Math.PI / 180.0) * Math.Sin(anglez * Math.PI / 180.0));
			_up.Z = (Math.Sin(anglexy * Math.PI / 180.0));
		}

		/// <summary>
		/// 光源座標算出
		/// カメラ座標から左上方向に回転し単位ベクトルに修正
		/// </summary>
		public OpenTK.Vector4 GetLightPosition(int posSw)
		{
			//カメラ視線方向
			Vector3d cmVecF = -_front;
			//カメラ左方向
			Vector3d cmVecX;
			//カメラ上方向
			Vector3d cmVecU = _up;
			//外積計算
			cmVecX = Vector3d.Cross(cmVecU, cmVecF);
			// Cross(up, −front) is the camera's horizontal axis, perpendicular to both up and the
			// view direction.
			cmVecX.Normalize();
			//左方向と上方向の中間ベクトル
			Vector3d cmVecXU = (cmVecX + cmVecU) / 2.0;
			// Normalized bisector of that horizontal axis and up, used as the rotation axis for
			// the light offset.
			cmVecXU.Normalize();
			//加重値
			Quaterniond qua = Quaterniond.FromAxisAngle(cmVecXU, -MathHelper.PiOver4);
			// Turns the target-to-camera offset by −45° about that bisector and normalizes it into
			// a light direction.
			Vector3d lightPos = Vector3d.Transform(Position - TargetPos, qua);
			lightPos.Normalize();

			// Both results have w = 0, the OpenGL convention for a directional light. Any posSw
			// other than 0 returns a headlight along the line of sight.
			if (posSw == 0)
			{
				return new OpenTK.Vector4((float)lightPos.X, (float)lightPos.Y, (float)lightPos.Z, 0f);
			}
			else
			{
				return new OpenTK.Vector4((float)-_front.X, (float)-_front.Y, (float)-_front.Z, 0f);
			}
		}

		/// <summary>
		/// カメラ投影タイプ設定
		/// </summary>
		/// <param name="mode">カメラモード</param>
		/// <param name="ptn">-Z方向へ投影(0),-Y方向へ投影(1),-X方向へ投影(2),Z方向へ投影(3),Y方向へ投影(4),X方向へ投影(5)</param>
		public void ChangeMode(int mode, int ptn)
		{
			// _mode is stored even when it is 3 and no axis change follows.
			_mode = mode;

			// 軸変更なしの場合
			if (mode == 3)
			{
				return;
			}

			//注視点をシフトするため上方向の距離を計算
			double distance = Vector3d.Subtract(Position, TargetPos).Length;

			// 視線方向による上方向ベクトルと視線方向ベクトルを設定
			// -Z方向
			if (ptn == 0)
			{
				_up = new Vector3d(0.0, 1.0, 0.0);
				_front = new Vector3d(0.0, 0.0, -1.0);
			}

			// -Y方向
			if (ptn == 1)
			{
				_up = new Vector3d(0.0, 0.0, 1.0);
				_front = new Vector3d(0.0, 1.0, 0.0);
			}

			// -X方向
			if (ptn == 2)
			{
				_up = new Vector3d(0.0, 0.0, 1.0);
				_front = new Vector3d(-1.0, 0.0, 0.0);
			}

			// Z方向
			if (ptn == 3)
			{
				_up = new Vector3d(0.0, 1.0, 0.0);
				_front = new Vector3d(0.0, 0.0, 1.0);
			}

			// Y方向
			if (ptn == 4)
			{
				_up = new Vector3d(0.0, 0.0, 1.0);
				_front = new Vector3d(0.0, -1.0, 0.0);
			}

			// X方向
			if (ptn == 5)
			{
				_up = new Vector3d(0.0, 0.0, 1.0);
				_front = new Vector3d(1.0, 0.0, 0.0);
			}

			//カメラ視点と注視点位置を設定
			Position = TargetPosZero + -_front * distance;
			TargetPos = TargetPosZero;
			RotateCenterPos = TargetPosZero;
		}

		/// <summary>
		/// 内部 viewport 行列を取得する。
		/// </summary>
		/// <returns>内部ビューポート行列(x,y,SizeX.SizeY)</returns>
		public int[] GetViewPort()
		{
			// Returns the internal array itself, so writing to it changes SizeX and SizeY.
			return _viewport;
		}

		/// <summary>
		/// 内部ビュートランスフォーム行列を取得する(Position, Target, Up)。
		/// </summary>
		/// <returns>ビュートランスフォーム行列</returns>
		public Matrix4d GetViewMatrix()
		{
			// The pan helpers read the camera's right and up axes from the columns of this matrix.
			return Matrix4d.LookAt(Position, TargetPos, _up);
		}

		/// <summary>
		/// ビュー射影行列を取得する
		/// </summary>
		/// <returns>ビュー射影行列</returns>
		public Matrix4d GetProjectionMatrix()
		{
			Vector3d dr = Vector3d.Subtract(Position, TargetPos);
			Vector3d modelra = Vector3d.Subtract(TargetPos, TargetPosZero);
			// The clip planes bracket a sphere of radius modelLength/2 around TargetPosZero,
			// widened by how far the target has drifted from it. Example: distance 20, no drift
			// and model length 10 give near 15 and far 25.
			_near = dr.Length - modelra.Length - (_modelLength / 2.0);
			_far = dr.Length + modelra.Length + (_modelLength / 2.0);
			
			//クリッピングエラーの判定
			if (_type == 0 && _near < 0.0001)
			{
				//ニアクリップを変更すると1/10000くらい視点がずれる（zファイティングで大きなずれ）
				_near = 0.01;
			}
			
			// Only perspective mode clamps near to 0.01; in orthographic mode near may be
			// negative, so geometry behind the viewer stays visible.
			if (_type == 0)
			{
				// 透視投影モード
				return Matrix4d.CreatePerspectiveFieldOfView(_fov, (double)SizeX / SizeY, _near, _far);
			}
			else
			{
				// 正射影
				double range = Vector3d.Subtract(Position, TargetPos).Length * 0.5;	// ビュー幅は画角から視点までの距離にするのですが Position と TargetPos には
																					// 動作中に距離差が生じているため、境界でちらつきが見えてしまいます。
																					// また、ビュー範囲を半分に狭めて方が見栄え的に良かったので、距離の半分にしました。
				return Matrix4d.CreateOrthographic(range * SizeX / SizeY, range, _near, _far);
			}
		}

		/// <summary>
		/// 投影パラメータ取得
		/// </summary>
		/// <param name="dwscl">描画スケール(ビューポート縦幅/視錘台高さ)</param>
		public void GetProjectionParam(out double dwscl)
		{
			// Yields pixels per world unit: the viewport height over the near-plane height
			// (perspective) or over the orthographic height. Example: orthographic height 10 and
			// SizeY 500 give 50.
			Matrix4d projectionMatrix = GetProjectionMatrix();
			double viewHeight;

			if (_type == 0)
			{
				//透視投影(ニアクリップ面の高さ)
				double fovY = 2.0 * Math.Atan(1.0 / projectionMatrix.M22);
				double n = projectionMatrix.M43 / (projectionMatrix.M33 - 1.0);
				viewHeight = Math.Tan(fovY / 2.0) * n * 2.0;
			}
			else
			{
				//正射影
				viewHeight = 2.0 / projectionMatrix.M22;
			}

			dwscl = SizeY / viewHeight;
		}

		/// <summary>
		/// カメラ条件設定
		/// </summary>
		/// <param name="ModelLength">モデル大きさ</param>
		public void UpdateCameraPos(double ModelLength)
		{
			// Only updates the model size; the pose is unchanged until the next projection or
			// dolly uses it.
			_modelLength = ModelLength;
		}

		/// <summary>
		/// カメラ条件設定
		/// </summary>
		/// <param name="cmVec">カメラ方向ベクトル</param>
		/// <param name="upVec">カメラ上方向ベクトル</param>
		public void UpdateCameraPos(Vector3d cmVec, Vector3d upVec)
		{
			//操作中断
			if (_mode == 2)
			{
				return;
			}

			// The target's offset from the pivot is expressed in the current camera basis (right,
			// up, back) as pt.
			_right = Vector3d.Cross(_front, _up);
			Vector3d lVec = Vector3d.Cross(cmVec, upVec);
			//操作パネルのための変換行列計算
			Vector3d dr = Vector3d.Subtract(TargetPos, _rotateCenterPos);
			Vector3d pt;
			pt.X = _right.X * dr.X + _right.Y * dr.Y + _right.Z * dr.Z;
			pt.Y = _up.X * dr.X + _up.Y * dr.Y + _up.Z * dr.Z;
			pt.Z = -_front.X * dr.X + -_front.Y * dr.Y + -_front.Z * dr.Z;
			Matrix3d M = new Matrix3d(lVec.X, upVec.X, -cmVec.X, lVec.Y, upVec.Y, -cmVec.Y, lVec.Z, upVec.Z, -cmVec.Z);
			// M holds the new basis (lVec, upVec, −cmVec). For an orthonormal basis the inverse is
			// the transpose, so the products below equal pt.X·lVec + pt.Y·upVec − pt.Z·cmVec. The
			// target therefore keeps its camera-relative offset from the pivot under the new
			// orientation.
			M = Matrix3d.Invert(M);
			double vx, vy, vz;
			vx = M.M11 * pt.X + M.M21 * pt.Y + M.M31 * pt.Z;
			vy = M.M12 * pt.X + M.M22 * pt.Y + M.M32 * pt.Z;
			vz = M.M13 * pt.X + M.M23 * pt.Y + M.M33 * pt.Z;
			//視点がずれないようにするためにカメラから注視点の距離を計算
			double cmTargetLength = Vector3d.Subtract(TargetPos, Position).Length;
			TargetPos = _rotateCenterPos + new Vector3d(vx, vy, vz);

			//視点の位置
			Position = TargetPos + (-cmVec * cmTargetLength);

			//カメラ姿勢ベクトル
			_front = cmVec;
			// The new vectors replace the pose; _right was computed from the previous pose above.
			_up = upVec;
		}
	}
}
