/*
 * Builds a bevelled cube out of flat quads, draws it with OpenGL, picks one of its 26 regions (6
 * faces, 12 edges, 8 corners) with a ray, and turns the picked region into a camera direction and
 * up vector. The constructor fills four 184-entry CPU arrays: positions, normals, colours and
 * texture coordinates. SetVBO copies those arrays into GL buffers and loads the label texture, and
 * it must run before Draw or Dispose. SelectFace stores the picked region as a code in _selFaceNo.
 * Draw uses that code to recolour the region's vertices, and getFaceNoVector uses it to compute
 * view vectors; resetSelectFace clears it.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace DrareVio
{
    /// <summary>
    /// The geometry is held twice. The CPU arrays below are read by SelectFace for picking and
    /// rewritten by Draw for colours. The GL buffers created by SetVBO are what the GPU draws from.
    /// </summary>
    class ViewCube
    {
        /// <summary>
        /// Each of the four per-vertex arrays has one slot per entry of _cubeIndices (184). The
        /// constructor expands the index table into plain vertex order, and Draw issues DrawArrays
        /// over that many vertices with no element buffer.
        /// </summary>
        private Vector3[] _cubeVertices = new Vector3[184] ;
        private Color4[] _cubeColor = new Color4[184];
        private Vector3[] _cubeNormal = new Vector3[184];
        private Vector2[] _cubeUV = new Vector2[184];

        /// <summary>
        /// Read four at a time as quads over a 48-vertex table of six octagons (8 vertices each).
        /// Entries 0–71 split each octagon into three quads, 12 entries per face. Entries 72–119
        /// are twelve quads, each joining two neighbouring octagons along an edge; for example
        /// 3,8,15,4 links the x=-c octagon to the y=-c octagon. Entries 120–183 are eight corner
        /// groups of two quads over six vertices from three octagons, for example 5,4,15,14 and
        /// 5,14,35,34.
        /// </summary>
        private uint[] _cubeIndices = new uint[184] {  0,  1,  2,  3,  0,  3,  4,  7,
                                                       7,  4,  5,  6,  8,  9, 10, 11,
                                                       8, 11, 12, 15, 15, 12, 13, 14,
                                                      16, 17, 18, 19, 16, 19, 20, 23,
                                                      23, 20, 21, 22, 24, 25, 26, 27,
                                                      24, 27, 28, 31, 31, 28, 29, 30,
                                                      32, 33, 34, 35, 32, 35, 36, 39,
                                                      39, 36, 37, 38, 40, 41, 42, 43,
                                                      40, 43, 44, 47, 47, 44, 45, 46,
                                                       3,  8, 15,  4, 11, 16, 23, 12,     
                                                      19, 24, 31, 20, 27,  0,  7, 28,   
                                                       6,  5, 34, 33, 14, 13, 36, 35,     
                                                      22, 21, 38, 37, 30, 29, 32, 39,     
                                                       1, 42, 40,  2,  9, 40, 47, 10,     
                                                      17, 46, 45, 18, 25, 44, 43, 26,     
                                                       5,  4, 15, 14,  5, 14, 35, 34,    
                                                      13, 12, 23, 22, 13, 22, 37, 36,     
                                                      21, 20, 31, 30, 21, 30, 39, 38,     
                                                      29, 28,  7,  6, 29,  6, 33, 32,     
                                                       2,  9,  8,  3,  2, 41, 40,  9,     
                                                      10, 17, 16, 11, 10, 47, 46, 17,     
                                                      18, 25, 24, 19, 18, 45, 44, 25,     
                                                      26,  1,  0, 27, 26, 43, 42, 1 };

        /// <summary>
        /// Created only in SetVBO; Draw and Dispose both dereference it, so both need SetVBO to
        /// have run first.
        /// </summary>
        private Texture _texture;
        /// <summary>
        /// Buffer names come from GL.GenBuffer in SetVBO, one buffer per attribute array; they are
        /// zero until then.
        /// </summary>
        private int _vertexBufferObject;
        private int _vertexBufferObjectColor;
        private int _vertexBufferObjectNormal;
        private int _vertexBufferObjectTexcure;
        
        /// <summary>
        /// Code of the highlighted region, or -1 for none. Valid codes are the 26 values assigned
        /// in SelectFace, and they double as view-direction indices in getFaceNoVector.
        /// </summary>
        private int _selFaceNo = -1;

        /// <summary>
        /// c is the distance of every face plane from the origin. a and b are the in-plane offsets
        /// of each face's octagon outline: every octagon vertex takes its two in-plane coordinates
        /// from ±a and ±b.
        /// </summary>
        public ViewCube(float a, float b, float c)
        {
            // Template octagon in the plane x = -c, listed around its outline; for example,
            // vertices 0 and 7 are (-c, b, -a) and (-c, b, a).
            Vector3[] cVertices = new Vector3[8] ;
            cVertices[0].X = -c;
            cVertices[0].Y = b;
            cVertices[0].Z = -a;
            cVertices[1].X = -c;
            cVertices[1].Y = a;
            cVertices[1].Z = -b;
            cVertices[2].X = -c;
            cVertices[2].Y = -a;
            cVertices[2].Z = -b;
            cVertices[3].X = -c;
            cVertices[3].Y = -b;
            cVertices[3].Z = -a;
            cVertices[4].X = -c;
            cVertices[4].Y = -b;
            cVertices[4].Z = a;
            cVertices[5].X = -c;
            cVertices[5].Y = -a;
            cVertices[5].Z = b;
            cVertices[6].X = -c;
            cVertices[6].Y = a;
            cVertices[6].Z = b;
            cVertices[7].X = -c;
            cVertices[7].Y = b;
            cVertices[7].Z = a;

            // Six copies of the template, one per face, at 8 vertices each. Blocks 0–3 come from
            // rotating about Z, and blocks 4 and 5 from rotating about Y.
            Vector3[] vCube = new Vector3[48];
            float sinVal;
            float cosVal;
            float angle;
            //z rotate 90 i
            for (int i = 0; i < 4; ++i)
            {
                // Angles of 0°, 90°, 180° and 270° in radians. For i = 1, cos is about 0 and sin
                // is 1, so X' = -Y and Y' = X = -c, which puts block 1 in the plane y = -c.
                // Likewise i = 2 gives x = c and i = 3 gives y = c. Single-precision cos(90°) is
                // not exactly zero, so the copies carry tiny rounding offsets.
                angle = (float)((90 * i) * Math.PI / 180.0);
                cosVal = (float)Math.Cos(angle);
                sinVal = (float)Math.Sin(angle);

                for (int j = 0; j < 8; j++)
                {
                    vCube[i * 8 + j].X = cVertices[j].X * cosVal + cVertices[j].Y * (-sinVal);
                    vCube[i * 8 + j].Y = cVertices[j].X * sinVal + cVertices[j].Y * cosVal;
                    vCube[i * 8 + j].Z = cVertices[j].Z;
                }
            }
            //y rotate 90
            angle = (float)( 90 * Math.PI / 180.0);
            cosVal = (float)Math.Cos(angle);
            sinVal = (float)Math.Sin(angle);
            for (int i = 0; i < 8; ++i)
            {
                // Here X' = Z and Z' = -X = c, so block 4 (vertices 32–39) lies in the plane z =
                // c.
                vCube[4 * 8 + i].X = cVertices[i].X * cosVal + cVertices[i].Z * sinVal;
                vCube[4 * 8 + i].Y = cVertices[i].Y;
                vCube[4 * 8 + i].Z = cVertices[i].X * (-sinVal) + cVertices[i].Z * cosVal;
            }

            //y rotate 90
            angle = (float)(90 * Math.PI / 180.0);
            cosVal = (float)Math.Cos(angle);
            sinVal = (float)Math.Sin(angle);
            for (int i = 0; i < 8; ++i)
            {
                // Rotates block 2 (the x = c face) rather than the template, so Z' = -X = -c and
                // block 5 (vertices 40–47) lies in the plane z = -c.
                vCube[5 * 8 + i].X = vCube[2 * 8 + i].X * cosVal + vCube[2 * 8 + i].Z * sinVal;
                vCube[5 * 8 + i].Y = vCube[2 * 8 + i].Y;
                vCube[5 * 8 + i].Z = vCube[2 * 8 + i].X * (-sinVal) + vCube[2 * 8 + i].Z * cosVal;
            }

            // Expands the index table: entry i gets a copy of the vertex it names. Shared corners
            // are therefore duplicated, and each quad can carry its own normal. All colours start
            // at the same unselected grey that Draw uses.
            for(int i=0; i < _cubeIndices.Length; ++i)
            {
                _cubeVertices[i] = new Vector3(vCube[_cubeIndices[i]]);
                _cubeColor[i] = new Color4(0.8f, 0.8f, 0.8f, 1.0f);
            }

            // One normal per face covers its 12 entries, in block order -X, -Y, +X, +Y, +Z, -Z.
            // This matches the planes x=-c, y=-c, x=c, y=c, z=c and z=-c built above.
            for (int i = 0; i < 72; i++)
            {
                if (i < 12)
                {
                    _cubeNormal[i] = -Vector3.UnitX;
                }
                else if (i < 24)
                {
                    _cubeNormal[i] = -Vector3.UnitY;
                }
                else if (i < 36)
                {
                    _cubeNormal[i] = Vector3.UnitX;
                }
                else if (i < 48)
                {
                    _cubeNormal[i] = Vector3.UnitY;
                }
                else if (i < 60)
                {
                    _cubeNormal[i] = Vector3.UnitZ;
                }
                else
                {
                    _cubeNormal[i] = -Vector3.UnitZ;
                }
            }

            // struct HexPlane
            for (int i = 72; i < 76; ++i)
            {
                // Each edge quad's four entries share the unit normal halfway between its two
                // faces. Entries 72–75 join the -X and -Y faces, hence (-1/√2, -1/√2, 0); 76–79
                // join -Y and +X, hence (1/√2, -1/√2, 0).
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(2)), -(float)(1 / Math.Sqrt(2)), 0.0f); // A_9_X
            }

            for (int i = 76; i < 80; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(2)), -(float)(1 / Math.Sqrt(2)), 0.0f); // A_10_X
            }

            for (int i = 80; i < 84; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(2)), (float)(1 / Math.Sqrt(2)), 0.0f); // A_11_X
            }

            for (int i = 84; i < 88; ++i)
            {
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(2)), (float)(1 / Math.Sqrt(2)), 0.0f); // A_12_X
            }

            for (int i = 88; i < 92; ++i)
            {
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(2)), 0.0f, (float)(1 / Math.Sqrt(2))); // A_9_X
            }

            for (int i = 92; i < 96; ++i)
            {
                _cubeNormal[i] = new Vector3(0.0f, -(float)(1 / Math.Sqrt(2)), (float)(1 / Math.Sqrt(2))); // A_10_X
            }

            for (int i = 96; i < 100; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(2)), 0.0f, (float)(1 / Math.Sqrt(2))); // A_11_X
            }

            for (int i = 100; i < 104; ++i)
            {
                _cubeNormal[i] = new Vector3(0.0f, (float)(1 / Math.Sqrt(2)), (float)(1 / Math.Sqrt(2))); // A_12_X
            }

            for (int i = 104; i < 108; ++i)
            {
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(2)), 0.0f, -(float)(1 / Math.Sqrt(2))); // A_9_X
            }

            for (int i = 108; i < 112; ++i)
            {
                _cubeNormal[i] = new Vector3(0.0f, -(float)(1 / Math.Sqrt(2)), -(float)(1 / Math.Sqrt(2))); // A_10_X
            }

            for (int i = 112; i < 116; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(2)), 0.0f, -(float)(1 / Math.Sqrt(2))); // A_11_X
            }

            for (int i = 116; i < 120; ++i)
            {
                _cubeNormal[i] = new Vector3(0.0f, (float)(1 / Math.Sqrt(2)), -(float)(1 / Math.Sqrt(2))); // A_12_X
            }



            // struct HexTri
            for (int i = 120; i < 128; ++i)
            {
                // Each corner group's eight entries share the unit diagonal normal (±1, ±1, ±1)/√3
                // for that corner. Entries 120–127 join the -X, -Y and +Z faces (vertices from
                // blocks 0, 1 and 4), hence (-, -, +).
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3))); // B_17_X
            }

            for (int i = 128; i < 136; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3))); // B_18_X
            }

            for (int i = 136; i < 144; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3))); // B_19_X
            }

            for (int i = 144; i < 152; ++i)
            {
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3))); // B_20_X
            }

            for (int i = 152; i < 160; ++i)
            {
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3))); // B_25_X
            }

            for (int i = 160; i < 168; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3))); // B_26_X
            }

            for (int i = 168; i < 176; ++i)
            {
                _cubeNormal[i] = new Vector3((float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3))); // B_27_X
            }

            for (int i = 176; i < 184; ++i)
            {
                _cubeNormal[i] = new Vector3(-(float)(1 / Math.Sqrt(3)), (float)(1 / Math.Sqrt(3)), -(float)(1 / Math.Sqrt(3))); // B_28_X
            }

            for(int i=0; i < _cubeIndices.Length; ++i)
            {
                // Every entry defaults to UV (0,0); only the six middle face quads below get their
                // own texture area.
                _cubeUV[i] = new Vector2(0, 0);
            }

            // The second of the three quads in each face (entries 4–7, 16–19, 28–31, 40–43, 52–55,
            // 64–67) maps to its own column 0.125 wide. The columns run in face order from U = 0
            // up to U = 0.75, and V goes from 1 on each quad's first two vertices to 0 on its last
            // two.
            _cubeUV[4].X = 0.0f;
            _cubeUV[4].Y = 1.0f;
            _cubeUV[5].X = 0.125f;
            _cubeUV[5].Y = 1.0f;
            _cubeUV[6].X = 0.125f;
            _cubeUV[6].Y = 0.0f;
            _cubeUV[7].X = 0.0f;
            _cubeUV[7].Y = 0.0f;

            _cubeUV[16].X = 0.125f;
            _cubeUV[16].Y = 1.0f;
            _cubeUV[17].X = 0.25f;
            _cubeUV[17].Y = 1.0f;
            _cubeUV[18].X = 0.25f;
            _cubeUV[18].Y = 0.0f;
            _cubeUV[19].X = 0.125f;
            _cubeUV[19].Y = 0.0f;

            _cubeUV[28].X = 0.25f;
            _cubeUV[28].Y = 1.0f;
            _cubeUV[29].X = 0.375f;
            _cubeUV[29].Y = 1.0f;
            _cubeUV[30].X = 0.375f;
            _cubeUV[30].Y = 0.0f;
            _cubeUV[31].X = 0.25f;
            _cubeUV[31].Y = 0.0f;

            _cubeUV[40].X = 0.375f;
            _cubeUV[40].Y = 1.0f;
            _cubeUV[41].X = 0.5f;
            _cubeUV[41].Y = 1.0f;
            _cubeUV[42].X = 0.5f;
            _cubeUV[42].Y = 0.0f;
            _cubeUV[43].X = 0.375f;
            _cubeUV[43].Y = 0.0f;

            _cubeUV[52].X = 0.5f;
            _cubeUV[52].Y = 1.0f;
            _cubeUV[53].X = 0.625f;
            _cubeUV[53].Y = 1.0f;
            _cubeUV[54].X = 0.625f;
            _cubeUV[54].Y = 0.0f;
            _cubeUV[55].X = 0.5f;
            _cubeUV[55].Y = 0.0f;

            _cubeUV[64].X = 0.625f;
            _cubeUV[64].Y = 1.0f;
            _cubeUV[65].X = 0.75f;
            _cubeUV[65].Y = 1.0f;
            _cubeUV[66].X = 0.75f;
            _cubeUV[66].Y = 0.0f;
            _cubeUV[67].X = 0.625f;
            _cubeUV[67].Y = 0.0f;
        }

        /// <summary>
        /// Needs a current OpenGL context. Sizes are in bytes, at 4 bytes per float times the
        /// component count: 184 × 4 × 3 = 2208 bytes for positions and normals, 184 × 16 = 2944 for
        /// colours, and 184 × 8 = 1472 for texture coordinates.
        /// </summary>
        public void SetVBO() // 부모 Form클래스의 OnLoad 멤버 함수에서 호출되어야 한다.
        {
            _texture = Texture.LoadFromFile("ViewCube2.png");

            _vertexBufferObject = GL.GenBuffer(); // Generate 1 buffer
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject); // Set vertexBufferHandle as the current array buffer
            GL.BufferData<Vector3>(BufferTarget.ArrayBuffer, _cubeVertices.Length * 4 * 3, _cubeVertices, BufferUsageHint.StaticDraw);
            // load vertex data -> graphics card
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            _vertexBufferObjectColor = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectColor);
            // Marked DynamicDraw because Draw overwrites this whole buffer with BufferSubData on
            // every call; the size allocated here is exactly what that call writes.
            GL.BufferData<Color4>(BufferTarget.ArrayBuffer, _cubeColor.Length * 4 * 4, _cubeColor, BufferUsageHint.DynamicDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            _vertexBufferObjectNormal = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectNormal);
            GL.BufferData<Vector3>(BufferTarget.ArrayBuffer, _cubeNormal.Length * 4 * 3, _cubeNormal, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            _vertexBufferObjectTexcure = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectTexcure);
            GL.BufferData<Vector2>(BufferTarget.ArrayBuffer, _cubeUV.Length * 4 * 2, _cubeUV, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
        }

        /// <summary>
        /// Releases the four buffers and the texture. It needs the GL context current and SetVBO to
        /// have run, because _texture is dereferenced.
        /// </summary>
        public void Dispose()
        {
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.BindTexture(TextureTarget.Texture2D, 0);
            GL.DeleteBuffer(_vertexBufferObject);
            GL.DeleteBuffer(_vertexBufferObjectColor);
            GL.DeleteBuffer(_vertexBufferObjectNormal);
            GL.DeleteBuffer(_vertexBufferObjectTexcure);
            GL.DeleteTexture(_texture.Handle);
        }

        // 그리기.
        public void Draw()
        {
            // getFaceIndex returns an inclusive entry range for the selected code, or -1..-1 when
            // nothing is selected or the code is unknown. Since i starts at 0, that empty range
            // matches nothing and every vertex goes grey. For example, code 6 gives entries 72–75,
            // which get the highlight colour (1, 0.1, 1).
            int nStart = 0, nEnd = 0;
            getFaceIndex(_selFaceNo, ref nStart, ref nEnd);

            for (int i = 0; i < _cubeColor.Length; ++i)
            {
                if (nStart <= i && i <= nEnd)
                {
                    _cubeColor[i].R = 1.0f;
                    _cubeColor[i].G = 0.1f;
                    _cubeColor[i].B = 1.0f;
                    _cubeColor[i].A = 1.0f;
                }
                else
                {
                    _cubeColor[i].R = 0.8f;
                    _cubeColor[i].G = 0.8f;
                    _cubeColor[i].B = 0.8f;
                    _cubeColor[i].A = 1.0f;
                }
            }
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectColor);
            // The whole colour array is re-uploaded on each call, so a change made by SelectFace
            // or resetSelectFace shows on the next Draw.
            GL.BufferSubData<Color4>(BufferTarget.ArrayBuffer, IntPtr.Zero, _cubeColor.Length * 4 * 4, _cubeColor);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);


            // render part
            GL.EnableClientState(ArrayCap.VertexArray);
            // Uses fixed-function client-state arrays, so this draw needs a context that still
            // provides the compatibility profile.
            GL.EnableClientState(ArrayCap.NormalArray);
            GL.EnableClientState(ArrayCap.ColorArray);
            GL.EnableClientState(ArrayCap.TextureCoordArray);

            GL.Enable(EnableCap.Texture2D);
            _texture.Use(TextureUnit.Texture0);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);
            // The pointer call records the buffer bound at that moment, with byte offset 0, so
            // unbinding right afterwards does not detach the data. The same holds for the three
            // pointers below.
            GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectNormal);
            GL.NormalPointer(NormalPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectColor);
            GL.ColorPointer(4, ColorPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObjectTexcure);
            GL.TexCoordPointer(2, TexCoordPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            // Draws all 184 expanded vertices as 46 quads in array order; the index table itself
            // is never sent to GL.
            GL.DrawArrays(PrimitiveType.Quads, 0, _cubeIndices.Length);
            GL.DisableClientState(ArrayCap.VertexArray);
            GL.DisableClientState(ArrayCap.NormalArray);
            GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.TextureCoordArray);

            // Turns texturing back off after the draw so that texturing does not stay enabled for
            // later drawing.
            GL.Disable(EnableCap.Texture2D);
            _texture.Use(0);
        }
        /// <summary>
        /// Tests every quad as two triangles, (0,1,2) and (0,2,3), passing la and lb to
        /// CalTool.rayIntersectsTriangle, and keeps the hit with the smallest tdist. nFaceNo holds
        /// that quad's first entry, which the chain below turns into a region code. When nothing is
        /// hit, _selFaceNo keeps its earlier value, and that earlier code is returned.
        /// </summary>
        public int SelectFace(Vector3 la, Vector3 lb)
        {
            Vector3 cr = new Vector3();  // Point of intersection
            float tdist = 0.0f;
            float distance = float.MaxValue;
            int nFaceNo = -1;
            for (int i = 0; i < _cubeIndices.Length; i += 4)
            {
                if (CalTool.rayIntersectsTriangle(la, lb, _cubeVertices[i + 0], _cubeVertices[i + 1], _cubeVertices[i + 2], ref cr, ref tdist))
                {
                    if(tdist < distance)
                    {
                        distance = tdist;
                        nFaceNo = i;
                    }
                }

                if (CalTool.rayIntersectsTriangle(la, lb, _cubeVertices[i + 0], _cubeVertices[i + 2], _cubeVertices[i + 3], ref cr, ref tdist))
                {
                    if (tdist < distance)
                    {
                        distance = tdist;
                        nFaceNo = i;
                    }
                }
            }
            if(nFaceNo >= 0)
            {
                // The ranges are the inverse of getFaceIndex: 12 entries per face, 4 per edge and
                // 8 per corner. Each code encodes a view direction for getFaceNoVector as code − 1
                // = 8 × elevation step + azimuth step, with each step 45°. For example, the +Z
                // face (entries 48–59) gets 21, and 20 = 2 × 8 + 4 means 90° elevation and 180°
                // azimuth.
                if(nFaceNo < 12)
                {
                    _selFaceNo = 5;
                }
                else if (nFaceNo < 24)
                {
                    _selFaceNo = 7;
                }
                else if (nFaceNo < 36)
                {
                    _selFaceNo = 1;
                }
                else if (nFaceNo < 48)
                {
                    _selFaceNo = 3;
                }
                else if (nFaceNo < 60)
                {
                    _selFaceNo = 21;
                }

                else if (nFaceNo < 72)
                {
                    _selFaceNo = 49;
                }

                // struct HexPlane
                else if (nFaceNo < 76)
                {
                    // Edge codes sit between their neighbouring face codes. For example, -X is 5
                    // (azimuth 180°) and -Y is 7 (azimuth 270°), so their shared edge, entries
                    // 72–75, is 6 (azimuth 225°) at zero elevation.
                    _selFaceNo = 6;
                }
                else if (nFaceNo < 80)
                {
                    _selFaceNo = 8;
                }
                else if (nFaceNo < 84)
                {
                    _selFaceNo = 2;
                }
                else if (nFaceNo < 88)
                {
                    _selFaceNo = 4;
                }
                else if (nFaceNo < 92)
                {
                    // Edges next to the +Z face use elevation step 1 (45°). For example, 13 gives
                    // 12 = 8 + 4, which is azimuth 180°, the edge between -X and +Z.
                    _selFaceNo = 13;
                }
                else if (nFaceNo < 96)
                {
                    _selFaceNo = 15;
                }
                else if (nFaceNo < 100)
                {
                    _selFaceNo = 9;
                }
                else if (nFaceNo < 104)
                {
                    _selFaceNo = 11;
                }
                else if (nFaceNo < 108)
                {
                    // Edges next to the -Z face use elevation step 7 (315°, that is -45°). For
                    // example, 61 gives 60 = 7 × 8 + 4.
                    _selFaceNo = 61;
                }
                else if (nFaceNo < 112)
                {
                    _selFaceNo = 63;
                }
                else if (nFaceNo < 116)
                {
                    _selFaceNo = 57;
                }
                else if (nFaceNo < 120)
                {
                    _selFaceNo = 59;
                }


                // struct HexTri
                else if (nFaceNo < 128) // B_17_X
                {
                    // Corner codes also use elevation step 1 for +Z corners and step 7 for -Z
                    // corners. For example, 14 gives 13 = 8 + 5 (45°, 225°), and 62 gives 61 = 7 ×
                    // 8 + 5.
                    _selFaceNo = 14;
                }
                else if (nFaceNo < 136) // B_18_X
                {
                    _selFaceNo = 16;
                }
                else if (nFaceNo < 144) // B_19_X
                {
                    _selFaceNo = 10;
                }
                else if (nFaceNo < 152) // B_20_X
                {
                    _selFaceNo = 12;
                }
                else if (nFaceNo < 160) // B_25_X
                {
                    _selFaceNo = 62;
                }
                else if (nFaceNo < 168) // B_26_X
                {
                    _selFaceNo = 64;
                }
                else if (nFaceNo < 176) // B_27_X
                {
                    _selFaceNo = 58;
                }
                else if (nFaceNo < 184) // B_28_X
                {
                    _selFaceNo = 60;
                }

            }
            return _selFaceNo;
        }

        /// <summary>
        /// Maps a region code to the inclusive range of expanded entries whose colours Draw
        /// changes, mirroring the chain in SelectFace. Both outputs stay -1 for -1 or for any code
        /// not listed.
        /// </summary>
        private void getFaceIndex(int faceNo, ref int faceIndexS, ref int faceIndexE) 
        {
            faceIndexS = -1;
            faceIndexE = -1;
            if (faceNo == 5)
            {
                faceIndexS = 0;
                faceIndexE = 11;
            }
            else if (faceNo == 7)
            {
                faceIndexS = 12;
                faceIndexE = 23;
            }
            else if (faceNo ==  1)
            {
                faceIndexS = 24;
                faceIndexE = 35;
            }
            else if (faceNo == 3) 
            {
                faceIndexS = 36;
                faceIndexE = 47;
            }
            else if (faceNo == 21) 
            {
                faceIndexS = 48;
                faceIndexE = 59 ;
            }
            else if (faceNo == 49)
            {
                faceIndexS = 60;
                faceIndexE = 71;
            }

            // struct HexPlane
            else if (faceNo == 6)
            {
                faceIndexS = 72;
                faceIndexE = 75;
            }
            else if (faceNo == 8)
            {
                faceIndexS = 76;
                faceIndexE = 79;
            }
            else if (faceNo == 2)
            {
                faceIndexS = 80;
                faceIndexE = 83;
            }
            else if (faceNo == 4)
            {
                faceIndexS = 84;
                faceIndexE = 87;
            }
            else if (faceNo == 13)
            {
                faceIndexS = 88;
                faceIndexE = 91;
            }
            else if (faceNo == 15)
            {
                faceIndexS = 92;
                faceIndexE = 95;
            }
            else if (faceNo == 9)
            {
                faceIndexS = 96;
                faceIndexE = 99;
            }
            else if (faceNo == 11)
            {
                faceIndexS = 100;
                faceIndexE = 103;
            }
            else if (faceNo == 61)
            {
                faceIndexS = 104;
                faceIndexE = 107;
            }
            else if (faceNo == 63)
            {
                faceIndexS = 108;
                faceIndexE = 111;
            }
            else if (faceNo == 57)
            {
                faceIndexS = 112;
                faceIndexE = 115;
            }
            else if (faceNo == 59)
            {
                faceIndexS = 116;
                faceIndexE = 119;
            }


            // struct HexTri
            else if (faceNo == 14)
            {
                faceIndexS = 120;
                faceIndexE = 127;
            }
            else if (faceNo == 16)
            {
                faceIndexS = 128;
                faceIndexE = 135;
            }
            else if (faceNo == 10)
            {
                faceIndexS = 136;
                faceIndexE = 143;
            }
            else if (faceNo == 12)
            {
                faceIndexS = 144;
                faceIndexE = 151;
            }
            else if (faceNo == 62)
            {
                faceIndexS = 152;
                faceIndexE = 159;
            }
            else if (faceNo == 64)
            {
                faceIndexS = 160;
                faceIndexE = 167;
            }
            else if (faceNo == 58)
            {
                faceIndexS = 168;
                faceIndexE = 175;
            }
            else if (faceNo == 60)
            {
                faceIndexS = 176;
                faceIndexE = 183;
            }
        }
        /// <summary>
        /// Turns _selFaceNo into unit camera vectors. Elevation is 45° × ((code − 1) / 8) and
        /// azimuth is 45° × ((code − 1) mod 8). cmVec is the negated spherical direction, so it
        /// points from the selected region toward the origin. upVec is that direction rotated by a
        /// further 90° of elevation. For example, code 1 (the +X face) gives cmVec (-1, 0, 0) and
        /// upVec (0, 0, 1).
        /// </summary>
        public void getFaceNoVector(ref Vector3d cmVec, ref Vector3d upVec)
        {
            int remainder;
            // With no selection (-1), C# integer division gives yCnt 0 and DivRem gives remainder
            // -2. The azimuth is then -90°, and cmVec comes out as (0, 1, 0).
            int yCnt = (_selFaceNo - 1) / 8;
            Math.DivRem(_selFaceNo - 1, 8, out remainder);

            double zAngle, yAngle;
            yAngle = 45 * yCnt;
            zAngle = 45 * remainder;

            zAngle = zAngle / 180.0 * Math.PI;
            yAngle = yAngle / 180.0 * Math.PI;

            // Corner example: code 14 gives elevation 45° and azimuth 225°, so cmVec ≈ (0.5, 0.5,
            // -0.707). That direction lies at 45° elevation, not on the exact (1, 1, -1)/√3
            // diagonal opposite that corner's normal.
            cmVec.X = -Math.Cos(yAngle) * Math.Cos(zAngle);
            cmVec.Y = -Math.Cos(yAngle) * Math.Sin(zAngle);
            cmVec.Z = -Math.Sin(yAngle);

            // Adding 90° to the elevation keeps upVec perpendicular to cmVec in the same vertical
            // plane. For example, code 21 (elevation 90°, azimuth 180°) gives cmVec ≈ (0, 0, -1)
            // and upVec ≈ (1, 0, 0).
            upVec.X = Math.Cos(yAngle + Math.PI / 2) * Math.Cos(zAngle);
            upVec.Y = Math.Cos(yAngle + Math.PI / 2) * Math.Sin(zAngle);
            upVec.Z = Math.Sin(yAngle + Math.PI / 2);
        }
        /// <summary>
        /// Clearing to -1 makes the next Draw paint every vertex grey, and makes a later SelectFace
        /// miss return -1.
        /// </summary>
        public void resetSelectFace() 
        {
            _selFaceNo = -1;
        }
    }
}
