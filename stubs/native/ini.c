/*
 * Stand-in for kernel32's INI profile reading, for Mono on Linux: GetPrivateProfileString reads the
 * INI file for real. Sections and keys match without regard to case; values are trimmed. A NULL
 * section lists the section names, a NULL key lists the keys of a section (each name ended by '\0',
 * the list by a second '\0'), as on Windows.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

#define MAX_LINE 4096

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Parses "[name]" into name; returns 1 for a section line. */
static int section_of(char *line, char **name)
{
    char *close;
    if (*line != '[' || (close = strchr(line, ']')) == NULL) return 0;
    *close = '\0';
    *name = trim(line + 1);
    return 1;
}

/* Appends name and its '\0' to a list buffer; returns 0 when it no longer fits. */
static int append(char *out, int size, int *used, const char *name)
{
    int len = (int)strlen(name);
    if (*used + len + 2 > size) return 0;
    memcpy(out + *used, name, len + 1);
    *used += len + 1;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, int size, const char *file)
{
    char line[MAX_LINE], *name, *eq;
    int used = 0, in_section = 0, listing = section == NULL || key == NULL;
    FILE *f;
    if (size <= 0) return 0;
    f = fopen(file, "r");
    if (f != NULL) {
        while (fgets(line, sizeof(line), f)) {
            char *text = trim(line);
            if (*text == ';' || *text == '\0') continue;
            if (section_of(text, &name)) {
                in_section = section != NULL && strcasecmp(name, section) == 0;
                if (section == NULL && !append(out, size, &used, name)) { fclose(f); out[size - 2] = out[size - 1] = '\0'; return size - 2; }
                continue;
            }
            if (!in_section || (eq = strchr(text, '=')) == NULL) continue;
            *eq = '\0';
            if (key == NULL) {
                if (!append(out, size, &used, trim(text))) { fclose(f); out[size - 2] = out[size - 1] = '\0'; return size - 2; }
            } else if (strcasecmp(trim(text), key) == 0) {
                fclose(f);
                strncpy(out, trim(eq + 1), size - 1);
                out[size - 1] = '\0';
                return (int)strlen(out);
            }
        }
        fclose(f);
    }
    if (listing) {
        out[used] = '\0';
        return used;
    }
    strncpy(out, def ? def : "", size - 1);
    out[size - 1] = '\0';
    return (int)strlen(out);
}
