/* Stand-in for the Patch native font library ("patch", called by PatchFont and PatchGlyphs): every glyph is a plain box of the font's height. */
#include <stdlib.h>
#include <string.h>

typedef struct { int width, height, leftMargin, topMargin, horizontalAdvance, verticalAdvance; } Metric;
typedef struct { int range, x, y; } Offset;
typedef struct { unsigned char r, g, b, a; } Color;

typedef struct { int used, height, outline, bold, count; } Font;

static Font *fonts;
static int fontCount;

/* Ids start at 1: fonts read back from scene data carry id 0 and get unloaded with it. */
static Font *find(int font)
{
    return font >= 1 && font <= fontCount && fonts[font - 1].used ? &fonts[font - 1] : NULL;
}

int LoadFont(float height, float outline, int bold, const char *faceName, const char *locale)
{
    int i;
    (void)faceName; (void)locale;
    if (height <= 0) return -1;
    for (i = 0; i < fontCount && fonts[i].used; i++) {}
    if (i == fontCount) {
        Font *grown = realloc(fonts, sizeof(Font) * (fontCount + 8));
        if (!grown) return -1;
        memset(grown + fontCount, 0, sizeof(Font) * 8);
        fonts = grown;
        fontCount += 8;
    }
    fonts[i].used = 1;
    fonts[i].height = (int)(height + 0.999f);
    fonts[i].outline = (int)(outline + 0.999f);
    fonts[i].bold = bold != 0;
    fonts[i].count = 0;
    return i + 1;
}

void UnloadFont(int font)
{
    Font *f = find(font);
    if (f) f->used = 0;
}

/* The characters are not read: every glyph has the same box. */
int LoadGlyphs(int font, const void *characters, int count)
{
    Font *f = find(font);
    (void)characters;
    if (!f || count < 0) return 0;
    f->count = count;
    return 1;
}

static void measure(const Font *f, Metric *m)
{
    int w = (f->height + 1) / 2;
    m->width = w;
    m->height = f->height;
    m->leftMargin = 0;
    m->topMargin = 0;
    m->horizontalAdvance = w + (f->height + 7) / 8;
    m->verticalAdvance = f->height;
}

void MeasureGlyphs(int font, Metric *metrics)
{
    int i;
    Font *f = find(font);
    if (!f) return;
    for (i = 0; i < f->count; i++) measure(f, &metrics[i]);
}

/* Each offset places the next `range` glyphs from (x, y), y counted from the top, one pixel in
   (the callers' bitmap padding); the buffer is 4-byte RGBA pixels with its rows bottom-up. */
void DrawGlyphs(int font, const Metric *metrics, unsigned char *buffer, int pitch, int rows,
                const Offset *offsets, const Color *colors)
{
    int glyph = 0, columns = pitch / 4;
    Font *f = find(font);
    if (!f || !buffer) return;
    while (glyph < f->count) {
        const Offset *o = offsets++;
        int first = glyph, penX = o->x + 1, end = glyph + o->range;
        if (o->range <= 0) break;
        if (end > f->count) end = f->count;
        for (; glyph < end; glyph++) {
            const Metric *m = &metrics[glyph];
            int left = penX + m->leftMargin - metrics[first].leftMargin;
            int top = o->y + 1 + m->topMargin - metrics[first].topMargin;
            int x, y, ring = f->outline;
            for (y = 0; y < m->height; y++) {
                if (top + y < 0 || top + y >= rows) continue;
                for (x = 0; x < m->width; x++) {
                    int edge = x < ring || y < ring || x >= m->width - ring || y >= m->height - ring;
                    if (left + x < 0 || left + x >= columns) continue;
                    memcpy(buffer + (size_t)(rows - 1 - top - y) * pitch + (size_t)(left + x) * 4,
                           &colors[edge ? 2 : 1], 4);
                }
            }
            penX += m->horizontalAdvance;
        }
    }
}
