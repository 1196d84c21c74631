/*
 * Creates an OpenGL 2D texture on unit 0 and uploads an image file into it, read through
 * System.Drawing as 32-bit ARGB. Those bytes lie in memory as B,G,R,A, which matches the Bgra
 * upload. It then sets linear filtering and repeat wrapping, builds mipmaps and wraps the GL name.
 * Use rebinds that name to a chosen unit at draw time. A current GL context is needed for every
 * call.
 */
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using System.Drawing.Imaging;

namespace DrareVio
{
	//テクスチャクラス
	class Texture
	{
		// テクスチャハンドルのIDの番号
		public readonly int Handle;

		/// <summary>
		/// テクスチャファイルロード
		/// </summary>
		public static Texture LoadFromFile(string path)
		{
		    // OpenGLハンドル生成
		    int handle = GL.GenTexture();
		    // アクティブテクスチャ指定
		    GL.ActiveTexture(TextureUnit.Texture0);
		    // バインド
		    GL.BindTexture(TextureTarget.Texture2D, handle);
 
		    // ファイル読み込み
		    using (Bitmap bmp = new Bitmap(path))
		    {
		        // ロックオン
		        BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
		            ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		        // 指定したスペックで画像データを転送して画像データをGPUへ送信
		        GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba,
		            bmp.Width, bmp.Height, 0,
		           OpenTK.Graphics.OpenGL.PixelFormat.Bgra,
		           PixelType.UnsignedByte,
		           data.Scan0);
		    }
		    // テクスチャサンプリング方式の変更（拡大・縮小共にLinear)
		    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
		    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
		    //テクスチャ範囲からはみ出た読み込みを実施した場合の方式変更
		    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.Repeat);
		    GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.Repeat);
		    GL.GenerateMipmap(GenerateMipmapTarget.Texture2D);
		    //Textureハンドルを返す
		    return new Texture(handle);
		}

		// 読み込んだ画像のハンドル番号を渡してクラス生成
		// Handle変数へハンドル番号を格納
		public Texture(int glHandle)
		{
		    // Only stores the handle; any existing texture name can be wrapped this way.
		    Handle = glHandle;
		}
        
		// 使用時（Draw時）に書いておくと便利なメソッド
		// バインドを行う（指定したスロットにバインド）
		public void Use(TextureUnit unit)
		{
		    // The given unit stays active after this call, so later binds also go to it.
		    GL.ActiveTexture(unit);
		    GL.BindTexture(TextureTarget.Texture2D, Handle);
		}
	}
}
