#!/usr/bin/python3
"""Placeholder content generator for AirPlay (MonoGame 3.8 DesktopGL).

Writes blank .xnb files straight into Content/ (no content pipeline), one for every
Load<T>("...") call found in src/**/*.cs plus the EXTRA assets below:
  Texture2D    64x64 opaque white (2D particles 4x4)  TextureCube  16x16 light blue faces
  SoundEffect  0.1 s of silent 16-bit PCM  Song         points at Content/Sound/silence.ogg (600 s)
  Model        a box with a BasicEffect (SphereHighPoly is wound inward: it is seen from inside)
  SpriteFont   DejaVu Sans, ASCII 32..126  Effect       SkySphere (MGFX v10, GLSL)
Formats: shared/MONOGAME.md, "Content: writing .xnb files directly".

Run from anywhere:  /usr/bin/python3 tools/contentgen.py [--force]
Existing .xnb files are kept (so real art dropped in survives) unless --force is given.
Needs Debian's python3-pil and fonts-dejavu-core; sox + libsox-fmt-all only when
Content/Sound/silence.ogg is missing.
"""
import glob, os, re, struct, subprocess, sys, zlib
from PIL import Image, ImageDraw, ImageFont

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
FONT_FILE = '/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf'
FONT_SIZES = {'myTime': 28, 'myTimeM': 36}   # pixel sizes
SONG_OGG = 'Content/Sound/silence.ogg'      # every Song .xnb points here
SONG_SECONDS = 600  # long, so a song that does not repeat never ends while the next one starts
EXTRA = [('Texture2D', 'Content\\fire'), ('Texture2D', 'Content\\smoke'),
         ('Texture2D', 'Content\\explosion')]  # particle textures, loaded by the particle systems
NS = 'Microsoft.Xna.Framework.Content.'
SMALL = {'particle': 4, 'multicolored': 4}  # the 2D particles, drawn at their size times 1..10


# ---- binary helpers --------------------------------------------------------------------------
def u7(n):  # 7-bit encoded integer
    out = b''
    while n >= 0x80:
        out += bytes([n & 0x7F | 0x80])
        n >>= 7
    return out + bytes([n])

def s(text):  # .NET BinaryWriter string
    b = text.encode('utf-8')
    return u7(len(b)) + b

def i32(*v): return struct.pack('<%di' % len(v), *v)
def f32(*v): return struct.pack('<%df' % len(v), *v)
def obj(reader, payload): return u7(reader) + payload  # object = 1-based reader index + payload

def xnb(readers, primary, shared=()):
    """readers: names after NS; primary and shared: objects made with obj()."""
    body = u7(len(readers)) + b''.join(s(NS + r) + i32(0) for r in readers)
    body += u7(len(shared)) + primary + b''.join(shared)
    return b'XNBd' + bytes([5, 0]) + i32(len(body) + 10) + body


# ---- assets ----------------------------------------------------------------------------------
def texture2d_payload(w, h, rgba):
    return i32(0, w, h, 1) + i32(len(rgba)) + rgba

def texture2d(size=64):
    return xnb(['Texture2DReader'], obj(1, texture2d_payload(size, size, b'\xff' * size * size * 4)))

def texture_cube(size=16, rgba=b'\x87\xaa\xdc\xff'):
    face = i32(size * size * 4) + rgba * size * size
    return xnb(['TextureCubeReader'], obj(1, i32(0, size, 1) + face * 6))

def sound_effect(rate=22050, ms=100):
    n = rate * ms // 1000
    fmt = struct.pack('<HHIIHHH', 1, 1, rate, rate * 2, 2, 16, 0)
    payload = i32(18) + fmt + i32(n * 2) + b'\0' * (n * 2) + i32(0, n, ms)
    return xnb(['SoundEffectReader'], obj(1, payload))

def song(xnb_path):
    rel = os.path.relpath(os.path.join(ROOT, SONG_OGG), os.path.dirname(xnb_path))
    return xnb(['SongReader', 'Int32Reader'], obj(1, s(rel) + obj(2, i32(SONG_SECONDS * 1000))))

def box(r, inward):
    """24 vertices (position, normal) and 36 indices. XNA draws clockwise triangles as front
    faces: outward boxes are wound clockwise seen from outside, inward ones seen from inside."""
    verts, idx = b'', []
    for k in range(3):
        for sign in (1, -1):
            n = [0, 0, 0]; n[k] = sign
            a = [0, 0, 0]; a[(k + 1) % 3] = 1
            b = [0, 0, 0]; b[(k + 2) % 3] = sign       # a x b = n
            for ca, cb in ((-1, -1), (1, -1), (1, 1), (-1, 1)):  # counter-clockwise about n
                p = [r * (n[i] + ca * a[i] + cb * b[i]) for i in range(3)]
                verts += f32(*p, *n)
            v = len(idx) // 6 * 4
            idx += [v, v + 1, v + 2, v, v + 2, v + 3] if inward else [v, v + 2, v + 1, v, v + 3, v + 2]
    return verts, idx

def model(name):
    verts, idx = box(1.0, inward=name.endswith('SphereHighPoly'))
    readers = ['ModelReader', 'StringReader', 'VertexBufferReader', 'VertexDeclarationReader',
               'IndexBufferReader', 'BasicEffectReader']
    identity = f32(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1)
    m = struct.pack('<I', 1) + obj(2, s('Root')) + identity      # one bone
    m += bytes([0]) + struct.pack('<I', 0)                         # no parent, no children
    m += i32(1) + obj(2, s('Box')) + bytes([1]) + f32(0, 0, 0, 3 ** 0.5) + u7(0)  # mesh on bone 0
    m += i32(1) + i32(0, 24, 0, 12) + u7(0) + u7(1) + u7(2) + u7(3)  # part -> shared 1, 2, 3
    m += bytes([1]) + u7(0)                                        # root bone, no tag
    decl = i32(24, 2) + i32(0, 2, 0, 0) + i32(12, 2, 3, 0)        # Vector3 Position, Vector3 Normal
    vb = obj(3, decl + struct.pack('<I', 24) + verts)
    ib_data = struct.pack('<%dH' % len(idx), *idx)
    ib = obj(5, bytes([1]) + i32(len(ib_data)) + ib_data)
    fx = obj(6, s('') + f32(0.8, 0.8, 0.8) + f32(0, 0, 0) + f32(0.2, 0.2, 0.2) + f32(16, 1) + bytes([0]))
    return xnb(readers, obj(1, m), [vb, ib, fx])

def sprite_font(size):
    font = ImageFont.truetype(FONT_FILE, size)
    ascent, descent = font.getmetrics()
    chars = [chr(c) for c in range(32, 127)]
    atlas_w, x, y, row_h, glyphs = 512, 1, 1, 0, []
    for ch in chars:   # shelf packing, 1 px gaps
        l, t, r, b = font.getbbox(ch)
        w, h = max(r - l, 1), max(b - t, 1)
        if x + w + 1 > atlas_w:
            x, y, row_h = 1, y + row_h + 1, 0
        glyphs.append((ch, x, y, w, h, l, t, font.getlength(ch)))
        x, row_h = x + w + 1, max(row_h, h)
    atlas_h = y + row_h + 1
    alpha = Image.new('L', (atlas_w, atlas_h), 0)
    draw = ImageDraw.Draw(alpha)
    for ch, gx, gy, w, h, l, t, adv in glyphs:
        draw.text((gx - l, gy - t), ch, font=font, fill=255)
    tex = Image.merge('RGBA', [alpha] * 4).tobytes()   # premultiplied white
    bounds, cropping, kerning = b'', b'', b''
    for ch, gx, gy, w, h, l, t, adv in glyphs:
        bounds += i32(gx, gy, w, h)                    # where the glyph is in the atlas
        cropping += i32(0, t, w, ascent + descent)     # y offset from the line's top
        kerning += f32(l, w, adv - l - w)              # left bearing, width, right bearing
    n = len(glyphs)
    p = obj(2, texture2d_payload(atlas_w, atlas_h, tex))
    p += u7(3) + i32(n) + bounds + u7(3) + i32(n) + cropping
    p += u7(5) + i32(n) + ''.join(chars).encode('utf-8')  # strictly ascending
    p += i32(ascent + descent) + f32(0)                   # line spacing, spacing
    p += u7(7) + i32(n) + kerning
    p += bytes([1]) + b'?'                                # default character
    readers = ['SpriteFontReader', 'Texture2DReader',
               'ListReader`1[[Microsoft.Xna.Framework.Rectangle, MonoGame.Framework]]', 'RectangleReader',
               'ListReader`1[[System.Char, System.Private.CoreLib]]', 'CharReader',
               'ListReader`1[[Microsoft.Xna.Framework.Vector3, MonoGame.Framework]]', 'Vector3Reader']
    return xnb(readers, obj(1, p))

# Sky sphere: the view's rotation only (so the camera always sits in the middle), pushed to the
# far plane, sampling the cube by the object-space direction. Matrices arrive transposed:
# dot(v, c[i]) is column i of mul(v, M).
SKY_VS = '''uniform vec4 vs_uniforms_vec4[8];
uniform vec4 posFixup;
attribute vec4 vs_v0;
varying vec4 vTexCoord0;
void main()
{
    vec4 d = vec4(vs_v0.xyz, 0.0);
    vec4 r = vec4(dot(d, vs_uniforms_vec4[0]), dot(d, vs_uniforms_vec4[1]), dot(d, vs_uniforms_vec4[2]), 1.0);
    gl_Position = vec4(dot(r, vs_uniforms_vec4[4]), dot(r, vs_uniforms_vec4[5]), dot(r, vs_uniforms_vec4[6]), dot(r, vs_uniforms_vec4[7]));
    gl_Position.z = gl_Position.w * 0.99999;
    vTexCoord0 = vec4(vs_v0.xyz, 1.0);
    gl_Position.y = gl_Position.y * posFixup.y;
    gl_Position.xy += posFixup.zw * gl_Position.ww;
    gl_Position.z = gl_Position.z * 2.0 - gl_Position.w;
}
'''
SKY_PS = '''uniform samplerCube ps_s0;
varying vec4 vTexCoord0;
void main()
{
    gl_FragColor = textureCube(ps_s0, normalize(vTexCoord0.xyz));
}
'''

def sky_effect():
    def shader(is_vs, glsl, samplers, cbuffers, attributes):
        code = glsl.encode('ascii')
        out = bytes([is_vs]) + i32(len(code)) + code + bytes([len(samplers)])
        for kind, slot, name, param in samplers:
            out += bytes([kind, slot, slot, 0]) + s(name) + bytes([param])
        out += bytes([len(cbuffers), *cbuffers]) + bytes([len(attributes)])
        for name, usage, index in attributes:
            out += s(name) + bytes([usage, index]) + struct.pack('<h', 0)
        return out

    def param(cls, typ, name, rows, cols):
        return bytes([cls, typ]) + s(name) + s('') + i32(0) + bytes([rows, cols]) + i32(0, 0) + \
            f32(*[0] * (rows * cols))

    body = i32(1) + s('vs_uniforms_vec4') + struct.pack('<hi', 128, 2) + \
        struct.pack('<iHiH', 1, 0, 2, 64)                        # ViewMatrix @0, ProjectionMatrix @64
    body += i32(2) + shader(1, SKY_VS, [], [0], [('vs_v0', 0, 0)]) + \
        shader(0, SKY_PS, [(1, 0, 'ps_s0', 0)], [], [])         # cube sampler <- parameter 0
    body += i32(3) + param(3, 9, 'SkyboxTexture', 0, 0) + param(2, 3, 'ViewMatrix', 4, 4) + \
        param(2, 3, 'ProjectionMatrix', 4, 4)
    body += i32(1) + s('Skybox') + i32(0, 1) + s('Pass1') + i32(0, 0, 1) + bytes([0, 0, 0])
    key = zlib.crc32(body) - (1 << 31)                             # any int32 unique to this effect
    mgfx = b'MGFX' + bytes([10, 0]) + i32(key) + body + b'MGFX'
    return xnb(['EffectReader'], obj(1, i32(len(mgfx)) + mgfx))


# ---- main ------------------------------------------------------------------------------------
def find_assets():
    """(type, asset name) for every literal Load<T>("...") in src, plus EXTRA."""
    found = set(EXTRA)
    pattern = re.compile(r'Load<(\w+)>\(\s*(@?)"((?:[^"\\]|\\.)*)"\s*\)')
    for path in glob.glob(os.path.join(ROOT, 'src', '**', '*.cs'), recursive=True):
        with open(path, encoding='utf-8', errors='replace') as f:
            for typ, verbatim, text in pattern.findall(f.read()):
                found.add((typ, text if verbatim else text.replace('\\\\', '\\')))
    return sorted(found)

def main():
    force = '--force' in sys.argv[1:]
    ogg = os.path.join(ROOT, SONG_OGG)
    if not os.path.exists(ogg):
        os.makedirs(os.path.dirname(ogg), exist_ok=True)
        subprocess.run(['sox', '-n', '-r', '22050', '-c', '1', '-C', '-1', ogg, 'trim', '0.0', str(SONG_SECONDS)], check=True)
    makers = {'Texture2D': lambda p, n: texture2d(SMALL.get(os.path.basename(p)[:-4], 64)), 'TextureCube': lambda p, n: texture_cube(),
              'SoundEffect': lambda p, n: sound_effect(), 'Song': lambda p, n: song(p),
              'Model': lambda p, n: model(n), 'Effect': lambda p, n: sky_effect(),
              'SpriteFont': lambda p, n: sprite_font(FONT_SIZES[os.path.basename(p)[:-4]])}
    counts, written = {}, 0
    for typ, name in find_assets():
        path = os.path.join(ROOT, name.replace('\\', '/') + '.xnb')
        counts[typ] = counts.get(typ, 0) + 1
        if os.path.exists(path) and not force:
            continue
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with open(path, 'wb') as f:
            f.write(makers[typ](path, name))
        written += 1
    print(', '.join('%d %s' % (c, t) for t, c in sorted(counts.items())), '- written:', written)

if __name__ == '__main__':
    main()
