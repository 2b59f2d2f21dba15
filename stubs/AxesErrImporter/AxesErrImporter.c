/* Stand-in for the native AxesErrImporter library (a laser-measurement file reader of the maker, not shipped): it
   exports the two functions 075's UnsafeNativeMethods calls. It reads a plain text file, one measuring point a line:
   "<axis> <position> <error positive> <error negative>" (fields split by blanks, commas or semicolons; lines starting
   with '#' or ';' and empty lines are skipped). Axes come out in the order they first appear. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { double nPosition, nErrPos, nErrNeg, nErrBidirection; } AxesErrNode;
typedef struct { char szAxis[16]; int axis; double nAvgReverse; int nArrayCount; AxesErrNode *pErrNode; } AxesErrDataImport;

enum { SUCCESS = 0, FILE_NOT_EXIST = 1, FILE_FORMAT = 2, DATA_NODATA = 4 };

static int axis_code(const char *name)
{
    static const char letters[] = "XYZABCUVW";
    const char *p = strchr(letters, name[0] & ~0x20);
    return (name[1] == 0 && name[0] && p) ? (int)(p - letters) + 1 : 0;
}

int ImportForeignAxesErrData(const char *path, AxesErrDataImport **data, int *count)
{
    FILE *f = fopen(path, "r");
    char line[512], name[16];
    AxesErrDataImport *axes = NULL;
    int n = 0, i;
    double pos, ep, en;
    if (!f)
        return FILE_NOT_EXIST;
    while (fgets(line, sizeof line, f)) {
        char *s = line;
        for (char *c = line; *c; c++)
            if (*c == ',' || *c == ';' || *c == '\t') *c = ' ';
        while (*s == ' ') s++;
        if (*s == '\n' || *s == '\r' || *s == 0 || *s == '#' || *s == ';')
            continue;
        if (sscanf(s, "%15s %lf %lf %lf", name, &pos, &ep, &en) != 4) {
            fclose(f);
            for (i = 0; i < n; i++) free(axes[i].pErrNode);
            free(axes);
            return FILE_FORMAT;
        }
        for (i = 0; i < n && strcmp(axes[i].szAxis, name) != 0; i++)
            ;
        if (i == n) {
            axes = realloc(axes, (n + 1) * sizeof *axes);
            memset(&axes[n], 0, sizeof *axes);
            strcpy(axes[n].szAxis, name);
            axes[n].axis = axis_code(name);
            n++;
        }
        AxesErrDataImport *a = &axes[i];
        a->pErrNode = realloc(a->pErrNode, (a->nArrayCount + 1) * sizeof(AxesErrNode));
        a->pErrNode[a->nArrayCount] = (AxesErrNode){ pos, ep, en, (ep + en) / 2 };
        a->nAvgReverse += en - ep;
        a->nArrayCount++;
    }
    fclose(f);
    if (n == 0)
        return DATA_NODATA;
    for (i = 0; i < n; i++)
        axes[i].nAvgReverse /= axes[i].nArrayCount;
    *data = axes;
    *count = n;
    return SUCCESS;
}

int FreeMemoryData(AxesErrDataImport *data, int count)
{
    for (int i = 0; i < count; i++)
        free(data[i].pErrNode);
    free(data);
    return SUCCESS;
}
