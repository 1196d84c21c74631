/*
 * Renders a text label into a bitmap with WPF and shows it in the GL scene as a textured quad
 * aligned with the camera. The constructor draws the background rectangle, border and text, copies
 * the pixels into a byte array, and computes the quad's four world-space corners from a screen
 * position and the camera. SetVBO turns the pixels into a texture and uploads the corner and
 * texture-coordinate buffers. Draw renders the quad over the scene with depth testing and lighting
 * off, and Dispose deletes the buffers and texture. SetVBO needs a current GL context and must run
 * before Draw.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Drawing;
using System.Windows.Media;
using OpenTK.Graphics;

namespace DrareVio
{
    internal class ViewString
    {
        /// <summary>
        /// Quad corners, in order: anchor, anchor+right, anchor+right+up, anchor+up.
        /// </summary>
        private Vector3d[] _Vertices;
        private Vector2d[] _UV;

        private int _vertexBufferObject;
        private int _vertexBufferObjectTexcure;
        private int Handle;
        private int _bmpWidth;
        private int _bmpHeight;
        /// <summary>
        /// Pixel data at 4 bytes per pixel in B, G, R, A order, with rows starting from the top of
        /// the image.
        /// </summary>
        private byte[] _bmpBits;
        private Color4 _bkcolor;

        public ViewString(string DrawText, double DrawTextSize, System.Drawing.Color foreColor, System.Drawing.Color backColor, double alpha, System.Drawing.Color borderColor, double borderSize, Vector3d DrawPos, Camera camera)
        {
            System.Windows.Media.Brush foreBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, foreColor.R, foreColor.G, foreColor.B));
            // The text size is scaled by 96/72, so a size of 12 becomes 16 in WPF's 1/96-inch
            // units.
            System.Windows.Media.FormattedText target = new FormattedText(DrawText,
                System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                System.Windows.FlowDirection.LeftToRight,
                new Typeface(new System.Windows.Media.FontFamily("ＭＳ ゴシック"), System.Windows.FontStyles.Normal, System.Windows.FontWeights.Bold, System.Windows.FontStretches.Normal),
                DrawTextSize * 96.0 / 72.0,
                foreBrush,
                1.0);

            // 塗りつぶし
            System.Windows.Media.Brush backBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(255.0*alpha), backColor.R, backColor.G, backColor.B));

            //　外枠ライン
            System.Windows.Media.Pen borderPen = new System.Windows.Media.Pen(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, borderColor.R, borderColor.G, borderColor.B)), borderSize);

            var drawingVisual = new System.Windows.Media.DrawingVisual();
            using (var dc = drawingVisual.RenderOpen())
            {
                // The rectangle is one unit taller than the text, and the text is placed one unit
                // down, leaving room at the top for the border.
                dc.DrawRectangle(backBrush, borderPen, new System.Windows.Rect(0, 0, target.Width, target.Height + 1.0));
                dc.DrawText(target, new System.Windows.Point(0.0, 1.0));
            }

            // The bitmap is one pixel wider and two taller than the text, truncated to int, so a
            // 50.4 by 16.0 text gives 51 by 18 pixels. Pbgra32 stores premultiplied alpha.
            var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap((int)(target.Width + 1.0), (int)(target.Height + 2.0), 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            bmp.Render(drawingVisual);
            _bmpWidth = bmp.PixelWidth; _bmpHeight = bmp.PixelHeight;
            // Each row holds width pixels of 4 bytes, with no padding.
            int stride = _bmpWidth * 4;
            _bmpBits = new byte[stride * _bmpHeight];
            System.Windows.Int32Rect rect = new System.Windows.Int32Rect(0, 0, _bmpWidth, _bmpHeight);
            bmp.CopyPixels(rect, _bmpBits, stride, 0);

            _Vertices = new Vector3d[4];
            _UV = new Vector2d[4];

            double zoom;
            // zoom later divides the bitmap's pixel size to give the quad's size in world units.
            camera.GetProjectionParam(out zoom );

            Matrix4d viewMatrix = camera.GetViewMatrix();
            Matrix4d projMatrix = camera.GetProjectionMatrix();
            int[] viewPort = camera.GetViewPort();

            // DrawPos is a struct copy, so setting its depth affects only this unprojection. The
            // value 0.01 places the anchor close to the near end of the depth range.
            DrawPos.Z = 0.01;
            CaltoolGL.UnProject(DrawPos, viewMatrix, projMatrix, viewPort, out _Vertices[0]);

            Vector3d up = camera.Up;
            // Right is Front x Up, so the quad lies in the plane spanned by the camera's right and
            // up directions.
            Vector3d right = Vector3d.Cross(camera.Front, up);
            // For example, a 100-pixel-wide bitmap at zoom 2 gives a quad 50 units wide.
            _Vertices[1] = _Vertices[0] + right * _bmpWidth / zoom;
            _Vertices[2] = _Vertices[0] + right * _bmpWidth / zoom + up * _bmpHeight / zoom;
            _Vertices[3] = _Vertices[0] + up * _bmpHeight/ zoom;

            // v is flipped so the text shows upright: the bitmap's first row, its top, is uploaded
            // as v=0, so the bottom corners take v=1.
            _UV[0].X = 0.0; _UV[0].Y = 1.0;
            _UV[1].X = 1.0; _UV[1].Y = 1.0;
            _UV[2].X = 1.0; _UV[2].Y = 0.0;
            _UV[3].X = 0.0; _UV[3].Y = 0.0;

            // Under Replace mode with an RGB texture, fragment colour comes from the texture and
            // fragment alpha from this current colour, so only its alpha shows.
            _bkcolor.A =(float)alpha;
            _bkcolor.R = backColor.R;
            _bkcolor.G = backColor.G;
            _bkcolor.B = backColor.B;
        }
        public void Dispose()
        {
            // The texture and buffer bindings are cleared before their names are deleted.
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.DeleteBuffer(_vertexBufferObject);
            GL.DeleteBuffer(_vertexBufferObjectTexcure);
            GL.DeleteTexture(Handle);

        }
        public void SetVBO()
        {
            GL.Enable(EnableCap.Texture2D);
            Handle = GL.GenTexture();
            GL.BindTexture(TextureTarget.Texture2D, Handle);

            // The source is read as BGRA bytes to match the WPF pixel order. The Rgb internal
            // format keeps only the colour channels.
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgb, _bmpWidth, _bmpHeight, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, _bmpBits);

            GL.GenerateMipmap(GenerateMipmapTarget.Texture2D);
            // With Nearest as the minify filter, the mipmaps generated above are not sampled.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)All.Nearest);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)All.Nearest);
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)All.Replace);

            _vertexBufferObject = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);
            // Vector3d is 3 doubles, 24 bytes, so the 4 corners take 96 bytes. The UVs below take
            // 4*16=64 bytes.
            GL.BufferData(BufferTarget.ArrayBuffer, _Vertices.Length * 8 * 3, _Vertices, BufferUsageHint.StaticDraw);

            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            _vertexBufferObjectTexcure = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectTexcure);
            GL.BufferData(BufferTarget.ArrayBuffer, _UV.Length * 8 * 2, _UV, BufferUsageHint.StaticDraw);

            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }
        public void Draw()
        {
            // Turning the depth test off keeps the label from being hidden by scene geometry. Both
            // states are switched back on at the end, whatever they were before.
            GL.Disable(EnableCap.DepthTest);        //深度バッファをOFFにする
            GL.Disable(EnableCap.Lighting);

            GL.EnableClientState(ArrayCap.VertexArray);
            GL.EnableClientState(ArrayCap.TextureCoordArray);


            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, Handle);
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);
            GL.VertexPointer(3, VertexPointerType.Double, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectTexcure);
            GL.TexCoordPointer(2, TexCoordPointerType.Double, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.Color4(_bkcolor);

            // The four corners, in order, form one quad.
            GL.DrawArrays(PrimitiveType.Quads, 0, 4);

            GL.BindTexture(TextureTarget.Texture2D, 0);

            GL.DisableClientState(ArrayCap.VertexArray);
            GL.DisableClientState(ArrayCap.TextureCoordArray);
            GL.Disable(EnableCap.Texture2D);
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.DepthTest);
        }
    }
}
