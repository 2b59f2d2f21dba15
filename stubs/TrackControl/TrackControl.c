/*
 * Stand-in for the native track view library TrackControl.dll (the MFC view that draws the tool path; a renderer, not
 * rebuilt here). Built by 116's project as libTrackControl.so (dllmap TrackControl.dll -> libTrackControl.so).
 * Per control it keeps what the managed side hands it - the data callbacks, options, pen colours, flags, menus, window
 * placement - and counts the NC commands and track nodes appended while a file is loaded; it draws nothing.
 * Strings are UTF-16 (CharSet.Unicode); bool is a 4-byte int (the default marshalling).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;
typedef double (*axis_cb)(unsigned int);
typedef double (*device_cb)(void);
typedef int (*state_cb)(void);
typedef void (*action_cb)(void);
typedef const wchar16 *(*axis_name_cb)(unsigned int);
typedef int (*mapping_cb)(void *);
typedef void (*string_cb)(void *, void *);
typedef void (*ext_cb)(int, int, void *);

#define MENU_MAX 64
#define PEN_MAX 16
#define OPTION_MAX 32
#define OPTION_LEN 128
/* Memory one track node takes in the view (for the node memory limit). */
#define NODE_BYTES 64

typedef struct { int ids[MENU_MAX]; int status[MENU_MAX]; } MenuCustomization;
typedef struct { wchar16 name[OPTION_LEN]; wchar16 value[OPTION_LEN]; } Option;

typedef struct {
    axis_cb position, preplse, origin, area_min, area_max;
    device_cb device_t, axes_number;
    state_cb simulating, change_axis_index, track_idle, is_load_file, idle_state, clear_enable;
    action_cb reset_axis_index, load_track, clear_track, save;
    axis_name_cb axis_name;
    mapping_cb axis_mapping;
    ext_cb ext_command;
    int pens[PEN_MAX], bk_from, bk_to, line_number_color, ruler_back, inner_border;
    int draw_grid, file_track_first, show_line_number, show_coor, init_per_doc, draw_frame, has_menu, quality, g00, unit;
    unsigned int anchors, max_record, max_node;
    int operation, action, project;
    double x, y, width, height, offset_x, offset_y;
    void *hwnd;
    int loaded;
    unsigned int commands, nodes;
    MenuCustomization menus;
    Option options[OPTION_MAX];
} Ctrl;

static string_cb get_string;
static action_cb free_string;

#define C(p) ((Ctrl *)(p))
#define SETTER(name, field, type) void name(void *c, type v) { C(c)->field = v; }
#define GETTER(name, field, type) type name(void *c) { return C(c)->field; }
#define SWAP(name, field) int name(void *c, int v) { int old = C(c)->field; C(c)->field = v; return old; }

void MFCInit(void) {}
void SetGetString(string_cb f) { get_string = f; }
void SetFreeGetStringPtr(action_cb f) { free_string = f; }

void *CreateTraceCtrl(void) { Ctrl *c = calloc(1, sizeof(Ctrl)); c->g00 = 1; c->quality = 1; return c; }
void DeleteTraceCtrl(void *c) { free(c); }
void Create(void *c, void *hwnd) { C(c)->hwnd = hwnd; }
void WndProc(void *c, void *hwnd, int msg, void *lp, void *wp) {}
void SetWindowPosition(void *c, double x, double y, double w, double h) { C(c)->x = x; C(c)->y = y; C(c)->width = w; C(c)->height = h; }

unsigned int SetMaxMemorySizeOfTrackRecord(void *c, unsigned int v) { unsigned int old = C(c)->max_record; C(c)->max_record = v; return old; }
unsigned int SetMaxMemorySizeOfTrackNode(void *c, unsigned int v) { unsigned int old = C(c)->max_node; C(c)->max_node = v; return old; }
int GetIsTrackNodeMaxSize(void *c) { return C(c)->max_node > 0 && (unsigned long)C(c)->nodes * NODE_BYTES >= C(c)->max_node; }

SETTER(SetOperation, operation, int)
SETTER(SetProjectMode, project, int)
/* Action 3 (Clear) clears the drawn track. */
void SetAction(void *c, int v) { C(c)->action = v; if (v == 3) C(c)->nodes = 0; }

SETTER(SetGetCurPosition, position, axis_cb)
SETTER(SetGetPreplse, preplse, axis_cb)
SETTER(SetGetWorkcoorOrgin, origin, axis_cb)
SETTER(SetGetAreaMin, area_min, axis_cb)
SETTER(SetGetAreaMax, area_max, axis_cb)
SETTER(SetGetDeviceT, device_t, device_cb)
SETTER(SetGetAxesNumber, axes_number, device_cb)
SETTER(SetIsSimulating, simulating, state_cb)
SETTER(SetIsChangeAxisIndex, change_axis_index, state_cb)
SETTER(SetTrackIsIdle, track_idle, state_cb)
SETTER(SetIsLoadFile, is_load_file, state_cb)
SETTER(SetIsIdleState, idle_state, state_cb)
SETTER(SetClearTrackEnable, clear_enable, state_cb)
SETTER(ResetAxisIndexState, reset_axis_index, action_cb)
SETTER(SetLoadTrack, load_track, action_cb)
SETTER(SetClearTrack, clear_track, action_cb)
SETTER(SetSaveFunc, save, action_cb)
SETTER(SetGetAxisName, axis_name, axis_name_cb)
SETTER(SetGetAxisMappingString, axis_mapping, mapping_cb)
SETTER(SetExtCommand, ext_command, ext_cb)

/* A loaded file starts a new track: the commands and nodes of the previous one are dropped. */
void LoadFile(void *c) { C(c)->loaded = 1; C(c)->commands = 0; C(c)->nodes = 0; }
void UnloadFile(void *c) { C(c)->loaded = 0; }
int AppendCommand(void *c, void *cmd) { if (!cmd) return 0; C(c)->commands++; return 1; }
void AppendTrackNode(void *c, void *node) { if (node) C(c)->nodes++; }
void CtrlClearTrack(void *c) { C(c)->nodes = 0; }
void ChannelFifoReset(void *c) { C(c)->commands = 0; }
void ClearView(void *c) { C(c)->offset_x = 0; C(c)->offset_y = 0; }
/* Each move shifts the view by a tenth of its size. */
void MoveRight(void *c) { C(c)->offset_x += C(c)->width / 10; }
void MoveLeft(void *c) { C(c)->offset_x -= C(c)->width / 10; }
void MoveUp(void *c) { C(c)->offset_y -= C(c)->height / 10; }
void MoveDown(void *c) { C(c)->offset_y += C(c)->height / 10; }

void SetPensColor(void *c, int pen, int v) { if (pen >= 0 && pen < PEN_MAX) C(c)->pens[pen] = v; }
int GetPensColor(void *c, int pen) { return pen >= 0 && pen < PEN_MAX ? C(c)->pens[pen] : 0; }
GETTER(GetTrackBkFrom, bk_from, int)
GETTER(GetTrackBkTo, bk_to, int)
GETTER(GetLineNumberColor, line_number_color, int)
GETTER(GetRulerBackColor, ruler_back, int)
GETTER(GetInnerBorderColor, inner_border, int)
SWAP(SetTrackBkFrom, bk_from)
SWAP(SetTrackBkTo, bk_to)
SWAP(SetLineNumberColor, line_number_color)
int SetRulerBackColor(void *c, int r, int g, int b) { int old = C(c)->ruler_back; C(c)->ruler_back = (r & 255) << 16 | (g & 255) << 8 | (b & 255); return old; }
int SetInnerBorderColor(void *c, int r, int g, int b) { int old = C(c)->inner_border; C(c)->inner_border = (r & 255) << 16 | (g & 255) << 8 | (b & 255); return old; }

SETTER(SetDrawGrid, draw_grid, int)
GETTER(GetDrawGrid, draw_grid, int)
SETTER(SetIsFileTrackFirst, file_track_first, int)
GETTER(GetIsFileTrackFirst, file_track_first, int)
SETTER(SetIsShowLineNumber, show_line_number, int)
GETTER(GetIsShowLineNumber, show_line_number, int)
SETTER(SetIsShowCoor, show_coor, int)
GETTER(GetIsShowCoor, show_coor, int)
SETTER(SetInitPerDoc, init_per_doc, int)
GETTER(GetInitPerDoc, init_per_doc, int)
SETTER(SetIsDrawWorkAreaFrame, draw_frame, int)
GETTER(GetIsDrawWorkAreaFrame, draw_frame, int)
SETTER(SetHasContextMenu, has_menu, int)
SETTER(SetQualityTuning, quality, int)
GETTER(IsQualityTuning, quality, int)
SETTER(SetG00Style, g00, int)
GETTER(GetG00Style, g00, int)
SETTER(SetUnitSystem, unit, int)
void CustomizeMenu(void *c, MenuCustomization menus) { C(c)->menus = menus; }
void SetAnchorFlags(void *c, unsigned int flags, int open) { if (open) C(c)->anchors |= flags; else C(c)->anchors &= ~flags; }

static size_t wlen(const wchar16 *s) { size_t n = 0; while (s && s[n]) n++; return n; }

/* Options are kept as text by name (at most OPTION_MAX of OPTION_LEN - 1 characters each). */
void SetOptions(void *c, const wchar16 *name, const wchar16 *value)
{
    size_t nl = wlen(name), vl = wlen(value);
    if (nl == 0 || nl >= OPTION_LEN) return;
    if (vl >= OPTION_LEN) vl = OPTION_LEN - 1;
    for (int i = 0; i < OPTION_MAX; i++) {
        Option *o = &C(c)->options[i];
        if (o->name[0] == 0 || (wlen(o->name) == nl && memcmp(o->name, name, nl * 2) == 0)) {
            memcpy(o->name, name, nl * 2);
            o->name[nl] = 0;
            memcpy(o->value, value, vl * 2);
            o->value[vl] = 0;
            return;
        }
    }
}

/* Writes the option's text, zero-terminated, into buffer (bufferSize bytes); an unknown option gives "". */
void GetOptions(void *c, const wchar16 *name, wchar16 *buffer, int bufferSize)
{
    size_t nl = wlen(name), max = bufferSize / 2;
    if (max == 0) return;
    buffer[0] = 0;
    for (int i = 0; i < OPTION_MAX; i++) {
        Option *o = &C(c)->options[i];
        if (wlen(o->name) == nl && nl > 0 && memcmp(o->name, name, nl * 2) == 0) {
            size_t vl = wlen(o->value);
            if (vl >= max) vl = max - 1;
            memcpy(buffer, o->value, vl * 2);
            buffer[vl] = 0;
            return;
        }
    }
}
