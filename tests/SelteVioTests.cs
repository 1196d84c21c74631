extern alias Viewer;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Viewer::DrareVio;
using Viewer::SelteVio;
using Xunit;

namespace WATU.Tests
{
    /// <summary>
    /// SelteVio: the result view (FrmView under Xvfb) and the rules it rests on.
    /// </summary>
    public class SelteVioTests
    {
        // A 4 x 2 grid at pitch 1 (rows y = 0 and y = 1) with points 2 and 7 missing, and two
        // blocks, the second reaching x = 5.
        private static string WriteResult(string firstLine = "ORYKRESULT,1")
        {
            string path = Path.Combine(Path.GetTempPath(), "SelteVioTests_" + Guid.NewGuid().ToString("N") + ".csv");
            // A block line starts with type, vertex count and R,G,B, and its vertices follow.
            // CYDEVO gives the x and y counts and the pitch. Grid rows run x fastest, so the index
            // is y × 4 + x, and -999.999 marks points 2 and 7 as missing.
            string text = firstLine + "\nBLOCK,2\n"
                + "0,3,255,0,0,1.0,盛土,1,1.5\n0,1\n2,1\n1,2\n"
                + "1,4,0,0,255,0.5,粘土,2,0.5\n0,0\n5,0\n5,1\n0,1\n"
                + "CYDEVO,4,2,1,0,0\n"
                + "0,0,8\n1,0,20\n2,0,-999.999\n3,0,37\n0,1,12\n1,1,22\n2,1,32\n3,1,-999.999\n";
            File.WriteAllText(path, text, Encoding.GetEncoding("Shift_JIS"));
            return path;
        }

        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // As Program runs it, with the file the command line would give.
        private static FrmView Open(string file)
        {
            FrmView view = new FrmView();
            // _fileName must be set before Show, because loading reads it.
            view.GetType().GetField("_fileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, file);
            view.Show();
            // DoEvents lets Load and the first paint run before the test inspects the view.
            Application.DoEvents();
            return view;
        }

        private static void Mouse(FrmView view, string handler, MouseButtons button, int x, int y, int delta = 0)
        {
            // Handlers are invoked directly with a null sender.
            Call(view, handler, null, new MouseEventArgs(button, 1, x, y, delta));
        }

        [Fact]
        public void FrmView_ShowsTheMeshWithoutMissingCells_AndTheViewCube()
        {
            using (FrmView view = Open(WriteResult()))
            {
                CydevoResult result = (CydevoResult)Get(view, "_cydevoResult");
                Camera camera = (Camera)Get(view, "_camera");
                Control gl = (Control)Get(view, "glControl1");
                Assert.Equal(2, result.blk.Count);

                // The paint handler draws and swaps; the drawn frame is still in the back buffer.
                Call(view, "glControl1_Paint", gl, null);
                GL.ReadBuffer(ReadBufferMode.Back);
                Func<double, double, byte[]> pixelAt = (x, y) =>
                {
                    Vector3d w;
                    CaltoolGL.Project(new Vector3d(x, y, 0), camera.GetViewMatrix(), camera.GetProjectionMatrix(), camera.GetViewPort(), out w);
                    byte[] px = new byte[4];
                    // GL window coordinates start at the bottom left, as Project returns them, so
                    // no flip is needed.
                    GL.ReadPixels((int)w.X, (int)w.Y, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Rgba, PixelType.UnsignedByte, px);
                    return px;
                };
                byte[] white = { 255, 255, 255, 255 };
                Assert.NotEqual(white, pixelAt(0.3, 0.5));   // a full cell
                // (2.7,0.3) lies in the cell from x 2 to 3, whose corners 2 and 7 are both
                // missing.
                Assert.Equal(white, pixelAt(2.7, 0.3));      // two corners missing: not drawn
                byte[] cube = new byte[4];
                // GL rows count from the bottom, so gl.Height - 60 is 60 px below the top, where
                // the cube sits. The click at y 60 later hits the same spot.
                GL.ReadPixels(gl.Width - 60, gl.Height - 60, 1, 1, OpenTK.Graphics.OpenGL.PixelFormat.Rgba, PixelType.UnsignedByte, cube);
                Assert.NotEqual(white, cube);
            }
        }

        [Fact]
        public void FrmView_RefusesAFileThatIsNotAResult_AndStaysOpen()
        {
            using (ModalCloser closer = new ModalCloser())
            using (FrmView view = Open(WriteResult("SOMETHING,1")))
            {
                Assert.Contains("結果ファイルではありません", Assert.Single(closer.Texts));
                Assert.True(view.Visible);
                Assert.Empty(((CydevoResult)Get(view, "_cydevoResult")).blk);
            }
        }

        [Fact]
        public void FrmView_MouseRotatesPansAndZooms_AndFollowsResizing()
        {
            using (FrmView view = Open(WriteResult()))
            {
                Camera camera = (Camera)Get(view, "_camera");
                double distance = (camera.Position - camera.TargetPos).Length;
                Vector3d front = camera.Front;
                Mouse(view, "glControl1_MouseDown", MouseButtons.Left, 300, 300);
                Mouse(view, "glControl1_MouseMove", MouseButtons.Left, 360, 330);
                Mouse(view, "glControl1_MouseUp", MouseButtons.Left, 360, 330);
                // A left drag turns the view around the target without changing the distance.
                Assert.Equal(distance, (camera.Position - camera.TargetPos).Length, 6);
                Assert.True((camera.Front - front).Length > 0.1);

                Vector3d target = camera.TargetPos, eye = camera.Position;
                Mouse(view, "glControl1_MouseDown", MouseButtons.Right, 300, 300);
                Mouse(view, "glControl1_MouseMove", MouseButtons.Right, 400, 300);
                Mouse(view, "glControl1_MouseUp", MouseButtons.Right, 400, 300);
                Assert.True((camera.TargetPos - target).Length > 0.01);
                // A right drag moves the target and the eye by the same vector.
                Assert.True(((camera.TargetPos - target) - (camera.Position - eye)).Length < 1e-9);

                Control gl = (Control)Get(view, "glControl1");
                Mouse(view, "glControl1_MouseWheel", MouseButtons.None, gl.Width / 2, gl.Height / 2, 120);
                // One wheel notch (delta 120) scales the distance by 0.8.
                Assert.Equal(distance * 0.8, (camera.Position - camera.TargetPos).Length, 6);

                view.ClientSize = new System.Drawing.Size(500, 300);
                Application.DoEvents();
                // Resizing feeds the new client size into the camera.
                Assert.Equal(new[] { 500, 300 }, new[] { camera.SizeX, camera.SizeY });
            }
        }

        [Fact]
        public void FrmView_ClickOnTheViewCube_TurnsTheViewToThatFace()
        {
            using (FrmView view = Open(WriteResult()))
            {
                Camera camera = (Camera)Get(view, "_camera");
                Control gl = (Control)Get(view, "glControl1");
                // The view starts from above, so the cube's centre shows its +Z face.
                Mouse(view, "glControl1_MouseDown", MouseButtons.Left, gl.Width - 60, 60);
                // Face 21 is +Z. Clicking it looks down -Z with +X up, and _mouseSw stays 0, so no
                // drag follows.
                Assert.Equal(21, Get(Get(view, "_viewCube"), "_selFaceNo"));
                Assert.True((camera.Front - new Vector3d(0, 0, -1)).Length < 1e-9);
                Assert.True((camera.Up - new Vector3d(1, 0, 0)).Length < 1e-9);
                Assert.Equal(0, Get(view, "_mouseSw"));
            }
        }

        [Fact]
        public void ReadFile_ReadsBlocksAndGrid_AndRefusesAnotherFirstLine()
        {
            CydevoResult result = new CydevoResult();
            Assert.Equal(0, result.ReadFile(WriteResult(), ','));
            Assert.Equal(2, result.blk.Count);
            Assert.Equal("粘土", result.blk[1].name);
            Assert.Equal(new[] { 1, 4, 0, 0, 255 }, new[] { result.blk[1].type, result.blk[1].p.Count, result.blk[1].cR, result.blk[1].cG, result.blk[1].cB });
            Assert.Equal(new Vector2d(5, 1), result.blk[1].p[2]);
            Assert.Equal(new[] { 4, 2 }, new[] { result.cydevo.xcnt, result.cydevo.ycnt });
            Assert.Equal(new Vector3d(1, 1, 22), result.cydevo.pnt[5]);

            // A wrong first line returns 1 and leaves the blocks of the previous read.
            Assert.Equal(1, result.ReadFile(WriteResult("ORYK,1"), ','));
            Assert.Equal(2, result.blk.Count);
        }

        [Fact]
        public void SetVBO_DropsCellsByMissingCorners_AndBoxesMeshAndBlocks()
        {
            using (FrmView view = Open(WriteResult()))
            {
                CydevoResult result = (CydevoResult)Get(view, "_cydevoResult");
                // Cell 0 is whole (two triangles), cell 1 lacks corner 2 (one), cell 2 lacks two. Z 8 to 37
                // gives colour bounds rounded out to tens, so they hold every Z.
                Assert.Equal(new[] { 0, 4, 5, 0, 5, 1, 1, 5, 6 }, (int[])Get(result, "IndicesCydevo"));
                // Z from 8 to 37 widens to 0 to 40.
                Assert.Equal(new[] { 40.0, 0.0 }, new[] { result.SigmaMax, result.SigmaMin });
                Assert.Equal(new Vector3d(0, 0, 0), result.ModelMin);
                // x reaches 5 through the second block and y reaches 2 through the first; z stays
                // 0, so the box diagonal is √(25 + 4) = √29.
                Assert.Equal(new Vector3d(5, 2, 0), result.ModelMax);
                Assert.Equal(Math.Sqrt(29), result.ModelLength, 9);
            }
        }

        [Fact]
        public void Camera_StartsTwoLengthsOff_DollyScalesDistance_PanFollowsTheCursor()
        {
            Camera camera = new Camera { SizeX = 400, SizeY = 200 };
            // The eye sits at twice the given length, 20, raised π/12 (15°) and on the -X, -Y
            // side.
            camera.InitCameraPos(new Vector3d(1, 2, 0), 10);
            Vector3d offset = camera.Position - camera.TargetPos;
            Assert.Equal(20, offset.Length, 9);
            Assert.Equal(Math.Sin(Math.PI / 12) * 20, offset.Z, 9);
            Assert.Equal(offset.X, offset.Y, 9);
            Assert.True(offset.X < 0);

            // Dolly 0.5 halves the distance from 20 to 10 and leaves the target where it is.
            camera.UpdateVectorsDolly(0.5, new Vector2(200, 100));
            Assert.Equal(new Vector3d(1, 2, 0), camera.TargetPos);
            Assert.Equal(10, (camera.Position - camera.TargetPos).Length, 9);

            // Orthographic: the view is 5 high (half the distance) and 10 wide, so a drag over the
            // whole width moves the scene by 10.
            camera.UpdateVectorsPan(new Vector2(0, 100), new Vector2(400, 100));
            Assert.Equal(10, (camera.TargetPos - new Vector3d(1, 2, 0)).Length, 6);
        }

        [Fact]
        public void ViewCube_SelectFace_PicksFaceEdgeCorner_AndGivesTheirDirections()
        {
            ViewCube cube = new ViewCube(0.6f, 0.8f, 1.0f);
            Vector3d cmVec = new Vector3d(), upVec = new Vector3d();
            Func<Vector3, int> pick = eye => cube.SelectFace(eye, Vector3.Zero);

            // Face numbers: 1 is the +X face, 2 the +X+Y edge and 62 the -X-Y-Z corner. cmVec
            // points from the picked side toward the centre.
            Assert.Equal(1, pick(new Vector3(5, 0.3f, 0.2f)));    // +X face
            cube.getFaceNoVector(ref cmVec, ref upVec);
            Assert.True((cmVec - new Vector3d(-1, 0, 0)).Length < 1e-9);
            Assert.True((upVec - Vector3d.UnitZ).Length < 1e-9);

            Assert.Equal(2, pick(new Vector3(5, 5, 0.1f)));       // +X+Y edge
            cube.getFaceNoVector(ref cmVec, ref upVec);
            Assert.True((cmVec + new Vector3d(1, 1, 0).Normalized()).Length < 1e-9);

            Assert.Equal(62, pick(new Vector3(-5, -5, -5)));      // -X-Y-Z corner
            cube.getFaceNoVector(ref cmVec, ref upVec);
            Assert.True(cmVec.X > 0 && cmVec.Y > 0 && cmVec.Z > 0);
            // For the corner view, up stays perpendicular to the view direction.
            Assert.Equal(0, Vector3d.Dot(cmVec, upVec), 9);
        }

        [Fact]
        public void UnProject_InvertsOrthographicAndPerspectiveProjections()
        {
            int[] viewport = { 10, 20, 200, 100 };
            Vector3d obj;
            Matrix4d view = Matrix4d.LookAt(new Vector3d(0, 0, 10), Vector3d.Zero, Vector3d.UnitY);
            // Window (210,120) is the viewport's top-right corner (10 + 200, 20 + 100), so x 2 and
            // y 1. Depth 0 is the near plane, 1 in front of an eye at z 10, so z is 9.
            CaltoolGL.UnProject(new Vector3d(210, 120, 0), view, Matrix4d.CreateOrthographic(4, 2, 1, 11), viewport, out obj);
            Assert.True((obj - new Vector3d(2, 1, 9)).Length < 1e-9);

            Matrix4d perspective = Matrix4d.CreatePerspectiveFieldOfView(Math.PI / 2, 2, 1, 10);
            // A 90° field with aspect 2 gives a near plane 1 high and 2 wide at half size. The
            // bottom-left corner maps to (-2,-1,-1), and the centre at depth 1 maps to the far
            // plane at z -10.
            CaltoolGL.UnProject(new Vector3d(10, 20, 0), Matrix4d.Identity, perspective, viewport, out obj);
            Assert.True((obj - new Vector3d(-2, -1, -1)).Length < 1e-9);
            CaltoolGL.UnProject(new Vector3d(110, 70, 1), Matrix4d.Identity, perspective, viewport, out obj);
            Assert.True((obj - new Vector3d(0, 0, -10)).Length < 1e-9);
        }
    }
}
