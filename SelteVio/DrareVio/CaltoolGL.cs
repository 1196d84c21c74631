using OpenTK;
using System;

namespace DrareVio
{
    /// <summary>
    /// OpenGL 座標変換の計算部(gluProject / gluUnProject 相当)
    /// OpenTK の行列は行ベクトル形式(v * view * projection)
    /// </summary>
    class CaltoolGL
    {
        /// <summary>
        /// ワールド座標からウィンドウ座標(左下原点、深度 0～1)へ変換
        /// </summary>
        /// <param name="obj">ワールド座標</param>
        /// <param name="view">ビュートランスフォーム行列</param>
        /// <param name="projection">射影行列</param>
        /// <param name="viewport">ビューポート(x,y,SizeX,SizeY)</param>
        /// <param name="window">ウィンドウ座標</param>
        public static void Project(Vector3d obj, Matrix4d view, Matrix4d projection, int[] viewport, out Vector3d window)
        {
            Vector4d v = Vector4d.Transform(new Vector4d(obj, 1.0), Matrix4d.Mult(view, projection));
            v /= v.W;
            window.X = viewport[0] + (v.X + 1.0) * viewport[2] / 2.0;
            window.Y = viewport[1] + (v.Y + 1.0) * viewport[3] / 2.0;
            window.Z = (v.Z + 1.0) / 2.0;
        }

        /// <summary>
        /// ウィンドウ座標(左下原点、深度 0～1)からワールド座標へ変換
        /// </summary>
        /// <param name="window">ウィンドウ座標</param>
        /// <param name="view">ビュートランスフォーム行列</param>
        /// <param name="projection">射影行列</param>
        /// <param name="viewport">ビューポート(x,y,SizeX,SizeY)</param>
        /// <param name="obj">ワールド座標</param>
        public static void UnProject(Vector3d window, Matrix4d view, Matrix4d projection, int[] viewport, out Vector3d obj)
        {
            //正規化デバイス座標
            Vector4d v;
            v.X = (window.X - viewport[0]) / viewport[2] * 2.0 - 1.0;
            v.Y = (window.Y - viewport[1]) / viewport[3] * 2.0 - 1.0;
            v.Z = window.Z * 2.0 - 1.0;
            v.W = 1.0;

            //逆行列で戻す
            Matrix4d inv = Matrix4d.Invert(Matrix4d.Mult(view, projection));
            v = Vector4d.Transform(v, inv);
            obj = new Vector3d(v.X / v.W, v.Y / v.W, v.Z / v.W);
        }
    }
}
