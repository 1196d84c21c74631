/*
 * Builds a wireframe sphere of meridians and latitude rings around a centre point and draws it in
 * red as GL line segments. The constructor samples a latitude-longitude grid and flattens it into
 * vertex pairs. SetVBO uploads those pairs to one buffer, Draw renders them with the vertex array
 * bound to that buffer, and Dispose deletes it. SetVBO needs a current GL context and must run
 * before Draw.
 */
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;

namespace DrareVio
{
    internal class ViewSphere
    {
        private Vector3[] _SphereVertices;
        private int _vertexBufferObject;
        private int _linePoints;
        //横分割数、縦分割数
        public ViewSphere(float radius, Vector3 gp, int widthSegments, int heightSegments)
        {
            float lat, lon;
            // vertexes[i] is meridian i, holding heightSegments+1 points from latitude 0 to 180.
            List<List<Vector3>> vertexes = new List<List<Vector3>>();
            Vector3 vertex;

            //３６０度分
            for (int i = 0; i < widthSegments; i++)
            {
                vertexes.Add(new List<Vector3>());
                //水平
                lon = (360.0f / widthSegments) * i;
                for (int j = 0; j <= heightSegments; j++)
                {
                    //垂直
                    lat = (180.0f / heightSegments) * j;
                    vertex.X = gp.X + radius * (float)Math.Sin(lat * Math.PI / 180.0) * (float)Math.Cos(lon * Math.PI / 180.0);
                    vertex.Y = gp.Y + radius * (float)Math.Sin(lat * Math.PI / 180.0) * (float)Math.Sin(lon * Math.PI / 180.0);
                    // Latitude is measured from +Z. So j=0 is the point gp+(0,0,radius) and
                    // j=heightSegments is the opposite pole, and both repeat on every meridian.
                    vertex.Z = gp.Z + radius * (float)Math.Cos(lat * Math.PI / 180.0);
                    vertexes[i].Add(new Vector3(vertex));
                }
            }

            // The first term counts meridian vertices and the second counts ring vertices.
            // widthSegments=4 and heightSegments=2 give 16+8=24 vertices, which is 12 lines.
            _SphereVertices = new Vector3[widthSegments * heightSegments * 2 + widthSegments * (heightSegments - 1) * 2];

            _linePoints = 0;

            for (int i = 0; i < widthSegments; i++)
            {
                for (int j = 0; j < heightSegments; j++)
                {
                    _SphereVertices[_linePoints] = vertexes[i][j];
                    _linePoints++;
                    _SphereVertices[_linePoints] = vertexes[i][j + 1];
                    _linePoints++;
                }
            }
            // The rings skip j=0 and j=heightSegments because all the points there coincide at the
            // poles.
            for (int j = 1; j < heightSegments; j++)
            {
                for (int i = 0; i < widthSegments - 1; i++)
                {
                    _SphereVertices[_linePoints] = vertexes[i][j];
                    _linePoints++;
                    _SphereVertices[_linePoints] = vertexes[i + 1][j];
                    _linePoints++;
                }
                // This closing segment joins the last meridian back to the first, since the inner
                // loop stops one short.
                _SphereVertices[_linePoints] = vertexes[widthSegments - 1][j];
                _linePoints++;
                _SphereVertices[_linePoints] = vertexes[0][j];
                _linePoints++;
            }
        }
        public void SetVBO()
        {
            _vertexBufferObject = GL.GenBuffer();
            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);

            // Once filling is done, _linePoints equals the array length, and each vertex is 12
            // bytes.
            GL.BufferData(BufferTarget.ArrayBuffer, _linePoints * 4 * 3, _SphereVertices, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

        }
        public void Draw()
        {
            GL.EnableClientState(ArrayCap.VertexArray);

            GL.BindBuffer(BufferTarget.ArrayBuffer, _vertexBufferObject);
            GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            // No colour array is enabled, so this single current colour applies to every line.
            GL.Color3(1.0, 0.0, 0.0);
            GL.LineWidth(1.0f);
            GL.DrawArrays(PrimitiveType.Lines, 0, _linePoints);

            GL.DisableClientState(ArrayCap.VertexArray);
        }
        public void Dispose()
        {
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.DeleteBuffer(_vertexBufferObject);
        }
    }
}
