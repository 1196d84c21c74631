/*
 * Shows a result file, named by the first command-line argument, in an OpenTK GL control. The plot
 * is drawn flat: contours and block boundaries, an origin axis, a rotation-centre sphere while
 * rotating, block-name labels, and a view cube in the top-right corner. Load makes the GL context
 * current and builds the fixed VBOs before any file is read. ReadResult then loads the file,
 * builds its VBOs and resets the camera. Mouse handlers change _mouseSw and the camera and then
 * invalidate, and Paint redraws everything from the current camera state.
 */
using DrareVio;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelteVio
{
    /// <summary>
    /// 結果表示画面(CydevoResult.csv のコンターとブロック境界)
    /// </summary>
    public partial class FrmView : Form
    {
        /// <summary>
        /// Stays null when no argument is given, and Load then skips reading and shows an empty
        /// view.
        /// </summary>
        private string _fileName = null;            //結果ファイル(コマンドライン引数)
        private CydevoResult _cydevoResult = new CydevoResult();
        private Camera _camera = new Camera();
        private ViewCube _viewCube;
        private ViewAxis _viewAxis;
        private ViewSphere _viewSphere;
        private List<ViewString> _viewString = new List<ViewString>();

        /// <summary>
        /// Set in MouseDown, read by MouseMove and by Paint (the sphere is drawn only for 1), and
        /// reset to 0 on any MouseUp.
        /// </summary>
        private int _mouseSw = 0;                   //0:なし 1:回転 2:平行移動
        /// <summary>
        /// Updated after each handled move, so rotate and pan work from the change since the
        /// previous event, not since the press.
        /// </summary>
        private Vector2 _mousePos;                  //前回のマウス位置
        /// <summary>
        /// The cube viewport takes the last _cubeSize pixels at the right and top; for a 1008x729
        /// control it is (888, 609, 120, 120).
        /// </summary>
        private int _cubeSize = 120;                //ビューキューブの表示サイズ[pixel]

        public FrmView()
        {
            InitializeComponent();

            // Element 0 is the program path, so args[1] is the first user argument; any further
            // arguments are ignored.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                _fileName = args[1];
            }

            _viewCube = new ViewCube(0.6f, 0.8f, 1.0f);
            //軸と回転中心は単位長さで作り、描画時にモデル大きさへ拡大する
            _viewAxis = new ViewAxis(1.0f, 0.8f, 0.05f);
            _viewSphere = new ViewSphere(1.0f, Vector3.Zero, 16, 8);
        }

        private void FrmView_Load(object sender, EventArgs e)
        {
            // The context must be current before the SetVBO calls, so the buffers are created in
            // this control's context.
            glControl1.MakeCurrent();
            GL.ClearColor(Color.White);

            _viewAxis.SetVBO();
            _viewSphere.SetVBO();
            //ViewCube2.png は SelteVio.exe のフォルダから読込む(起動時の作業フォルダによらない)
            string currentDirectory = Environment.CurrentDirectory;
            // The current directory is switched only around the cube's SetVBO; the finally block
            // restores it even if SetVBO throws.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                _viewCube.SetVBO();
            }
            finally
            {
                Environment.CurrentDirectory = currentDirectory;
            }

            // The camera is first set up from the still-empty result, so Paint has valid matrices
            // even when no file is read; ReadResult repeats the setup with the loaded model.
            _camera.SizeX = glControl1.Width;
            _camera.SizeY = glControl1.Height;
            _camera.InitCameraPos(_cydevoResult.ModelCenter, _cydevoResult.ModelLength);
            _camera.ChangeMode(0, 0);

            if (_fileName != null)
            {
                ReadResult(_fileName);
            }
        }

        /// <summary>
        /// 結果ファイル読込
        /// </summary>
        private void ReadResult(string fileName)
        {
            try
            {
                // A return value of 1 means the file was rejected; the early return leaves the
                // previous model and camera and also skips the Invalidate at the end.
                if (_cydevoResult.ReadFile(fileName, ',') == 1)
                {
                    MessageBox.Show("結果ファイルではありません。\n" + fileName, "結果表示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                glControl1.MakeCurrent();
                _cydevoResult.SetVBO();

                //モデル全体が見えるように上方向(-Z方向)から
                _camera.InitCameraPos(_cydevoResult.ModelCenter, _cydevoResult.ModelLength);
                _camera.ChangeMode(0, 0);
                this.Text = "結果表示 - " + fileName;
            }
            catch (Exception ex)
            {
                // Read or VBO errors are only reported; the control is still repainted below.
                MessageBox.Show(ex.Message, "結果表示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            glControl1.Invalidate();
        }

        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                glControl1.MakeCurrent();
                // The full-size viewport is set on every paint because the control may have been
                // resized since the last one.
                GL.Viewport(0, 0, glControl1.Width, glControl1.Height);
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

                // These same camera matrices are fetched again in DrawString to project label
                // positions, so labels line up with the plot.
                Matrix4d projection = _camera.GetProjectionMatrix();
                Matrix4d view = _camera.GetViewMatrix();
                GL.MatrixMode(MatrixMode.Projection);
                GL.LoadMatrix(ref projection);
                GL.MatrixMode(MatrixMode.Modelview);
                GL.LoadMatrix(ref view);

                //結果は平面なので深度テストなしでコンター、ブロック境界の順に重ねる
                GL.Disable(EnableCap.DepthTest);
                // With depth testing off, whatever is drawn later covers what is drawn earlier, so
                // the second call ends up on top.
                _cydevoResult.Draw(1, 0, 0);
                _cydevoResult.Draw(0, 0, 1);

                //座標軸(原点)
                double axisLength = _camera.ModelLength * 0.1;
                // Push and Pop keep the scale from leaking into the drawing that follows.
                GL.PushMatrix();
                GL.Scale(axisLength, axisLength, axisLength);
                _viewAxis.Draw();
                GL.PopMatrix();

                //回転中心(回転操作中)
                if (_mouseSw == 1)
                {
                    // For ModelLength 50 the sphere radius is 1, centred on the camera's rotation
                    // centre.
                    double radius = _camera.ModelLength * 0.02;
                    Vector3d center = _camera.RotateCenterPos;
                    GL.PushMatrix();
                    GL.Translate(center.X, center.Y, center.Z);
                    GL.Scale(radius, radius, radius);
                    _viewSphere.Draw();
                    GL.PopMatrix();
                }
                // Depth testing is turned back on for the labels and the view cube.
                GL.Enable(EnableCap.DepthTest);

                //ブロック名
                DrawString();

                //ビューキューブ
                DrawViewCube();

                // The catch below only logs to the console, so a failing paint leaves the window
                // running.
                glControl1.SwapBuffers();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// ブロック名を (mx, my) に表示(カメラが変わるたびに作り直す)
        /// </summary>
        private void DrawString()
        {
            // The labels from the previous paint are disposed before new ones are built, because
            // screen positions change with every camera move.
            for (int i = 0; i < _viewString.Count; i++)
            {
                _viewString[i].Dispose();
            }
            _viewString.Clear();

            try
            {
                Matrix4d projection = _camera.GetProjectionMatrix();
                Matrix4d view = _camera.GetViewMatrix();
                int[] viewport = _camera.GetViewPort();
                for (int i = 0; i < _cydevoResult.blk.Count; i++)
                {
                    Vector3d pos;
                    // The block point (mx, my) on the z = 0 plane is mapped to window coordinates
                    // (bottom-left origin, depth 0 to 1) for the label.
                    CaltoolGL.Project(new Vector3d(_cydevoResult.blk[i].mx, _cydevoResult.blk[i].my, 0.0), view, projection, viewport, out pos);
                    ViewString vs = new ViewString(_cydevoResult.blk[i].name, 10.0, Color.Black, Color.White, 0.8, Color.Black, 1.0, pos, _camera);
                    vs.SetVBO();
                    _viewString.Add(vs);
                }
                for (int i = 0; i < _viewString.Count; i++)
                {
                    _viewString[i].Draw();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            //ViewString が有効にした照明を戻す
            GL.Disable(EnableCap.Lighting);
        }

        /// <summary>
        /// ビューキューブの表示位置(右上)
        /// </summary>
        private int[] GetCubeViewport()
        {
            // For example, 1008x729 gives x 888 and y 609 in GL coordinates, measured from the
            // bottom-left.
            return new int[4] { glControl1.Width - _cubeSize, glControl1.Height - _cubeSize, _cubeSize, _cubeSize };
        }

        /// <summary>
        /// ビューキューブの射影行列
        /// </summary>
        private Matrix4d GetCubeProjectionMatrix()
        {
            // The box is 3.6 units wide and high. With the eye 5 units along the view line from
            // the origin, near 1 and far 9 keep 4 units on either side of the origin.
            return Matrix4d.CreateOrthographic(3.6, 3.6, 1.0, 9.0);
        }

        /// <summary>
        /// ビューキューブのビュートランスフォーム行列(カメラの向きのみ)
        /// </summary>
        private Matrix4d GetCubeViewMatrix()
        {
            // Only the camera's Front and Up are used, so the cube turns with the view but ignores
            // pan and zoom.
            return Matrix4d.LookAt(-_camera.Front * 5.0, Vector3d.Zero, _camera.Up);
        }

        private void DrawViewCube()
        {
            int[] viewport = GetCubeViewport();
            Matrix4d projection = GetCubeProjectionMatrix();
            Matrix4d view = GetCubeViewMatrix();

            GL.Viewport(viewport[0], viewport[1], viewport[2], viewport[3]);
            // Only depth is cleared: the cube draws over the scene while its own faces are still
            // depth-sorted.
            GL.Clear(ClearBufferMask.DepthBufferBit);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref projection);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref view);

            GL.Light(LightName.Light0, LightParameter.Position, _camera.GetLightPosition(0));
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light0);
            GL.Enable(EnableCap.ColorMaterial);
            //ViewString が Replace にしたテクスチャ環境を戻す(面の色と選択色を出す)
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (int)TextureEnvMode.Modulate);
            _viewCube.Draw();
            GL.Disable(EnableCap.ColorMaterial);
            GL.Disable(EnableCap.Light0);
            GL.Disable(EnableCap.Lighting);

            // The full viewport is restored so later drawing is not confined to the corner.
            GL.Viewport(0, 0, glControl1.Width, glControl1.Height);
        }

        /// <summary>
        /// ビューキューブのピック(ヒットしなければ -1)
        /// </summary>
        private int SelectViewCube(int x, int y)
        {
            int[] viewport = GetCubeViewport();
            double wx = x;
            // WinForms y runs downward and GL y runs upward; at height 729, mouse y 20 becomes wy
            // 709, which lies inside a cube viewport starting at 609.
            double wy = glControl1.Height - y;
            // Selection is cleared first, so a miss also removes the highlight.
            _viewCube.resetSelectFace();
            // Only the lower bounds are tested because the cube viewport touches the control's
            // right and top edges.
            if (wx < viewport[0] || wy < viewport[1])
            {
                return -1;
            }

            //マウス位置の視線(手前→奥)
            Vector3d la, lb;
            // Unprojecting at depth 0 and depth 1 gives the near and far ends of the ray under the
            // mouse.
            CaltoolGL.UnProject(new Vector3d(wx, wy, 0.0), GetCubeViewMatrix(), GetCubeProjectionMatrix(), viewport, out la);
            CaltoolGL.UnProject(new Vector3d(wx, wy, 1.0), GetCubeViewMatrix(), GetCubeProjectionMatrix(), viewport, out lb);
            return _viewCube.SelectFace((Vector3)la, (Vector3)lb);
        }

        private void glControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // The press position is the starting point for a following rotate or pan drag.
            _mousePos = new Vector2(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                // A cube hit turns the camera at once and sets no drag mode, so moving the mouse
                // afterwards does nothing.
                if (SelectViewCube(e.X, e.Y) >= 0)
                {
                    //選択した面・稜線・頂点の方向から見る
                    Vector3d cmVec = new Vector3d();
                    Vector3d upVec = new Vector3d();
                    _viewCube.getFaceNoVector(ref cmVec, ref upVec);
                    _camera.UpdateCameraPos(cmVec, upVec);
                }
                else
                {
                    _mouseSw = 1;
                }
            }
            else if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
            {
                // The right and middle buttons both pan.
                _mouseSw = 2;
            }
            glControl1.Invalidate();
        }

        private void glControl1_MouseMove(object sender, MouseEventArgs e)
        {
            Vector2 pos = new Vector2(e.X, e.Y);
            if (_mouseSw == 1)
            {
                // When no mode is set, the method returns early, so plain hovering triggers no
                // repaint.
                _camera.UpdateVectorsRotate(_mousePos, pos);
            }
            else if (_mouseSw == 2)
            {
                _camera.UpdateVectorsPan(_mousePos, pos);
            }
            else
            {
                return;
            }
            _mousePos = pos;
            glControl1.Invalidate();
        }

        private void glControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag; the repaint removes the rotation sphere.
            _mouseSw = 0;
            glControl1.Invalidate();
        }

        private void glControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            //ホイールを奥へ回すと拡大
            double drawScale = (e.Delta > 0) ? 0.8 : 1.25;
            _camera.UpdateVectorsDolly(drawScale, new Vector2(e.X, e.Y));
            glControl1.Invalidate();
        }

        private void glControl1_Resize(object sender, EventArgs e)
        {
            // Only the camera size is stored here; Paint applies it to the GL viewport.
            _camera.SizeX = glControl1.Width;
            _camera.SizeY = glControl1.Height;
            glControl1.Invalidate();
        }
    }
}
