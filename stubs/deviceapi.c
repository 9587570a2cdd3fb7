/* Stand-in for the 125 kHz reader's DeviceAPI.dll and DeviceAPI_125K.dll (the Makefile builds
 * both from this file). The tag in front of the reader is the text file named by the environment
 * variable RFID_TAG, read at every call: one "key value" line an answer, data as hex bytes
 * (see stubs/tag.txt). Reads answer length-prefixed, byte 0 the count, and return 0; with no
 * file or no such line they return nonzero, as a reader with no tag in range does. Writes store
 * the page's line in the file. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define LINE 1024

/* Copies the value of the line "key value" into value; 0 when found. */
static int tag_line(const char *key, char *value)
{
    const char *path = getenv("RFID_TAG");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[LINE];
    size_t len = strlen(key);
    int found = -1;
    if (!f)
        return -1;
    while (found && fgets(line, sizeof line, f))
    {
        if (strncmp(line, key, len) == 0 && (line[len] == ' ' || line[len] == '\t'))
        {
            char *start = line + len, *end;
            while (isspace((unsigned char)*start))
                start++;
            end = start + strlen(start);
            while (end > start && isspace((unsigned char)end[-1]))
                *--end = 0;
            strcpy(value, start);
            found = 0;
        }
    }
    fclose(f);
    return found;
}

/* Answers the line's hex bytes as data[0] = count, data[1..] = bytes, at most max bytes. */
static int read_bytes(const char *key, unsigned char *data, int max)
{
    char value[LINE], *p = value;
    int n = 0;
    if (tag_line(key, value))
        return -1;
    while (n < max)
    {
        while (*p == ' ' || *p == '\t')
            p++;
        if (!isxdigit((unsigned char)p[0]) || !isxdigit((unsigned char)p[1]))
            break;
        char pair[3] = { p[0], p[1], 0 };
        data[1 + n++] = (unsigned char)strtoul(pair, NULL, 16);
        p += 2;
    }
    data[0] = (unsigned char)n;
    return 0;
}

/* Replaces the line of key with "key <4 bytes hex>", or adds it; 0 when written. */
static int write_page(const char *key, const unsigned char *data)
{
    const char *path = getenv("RFID_TAG");
    FILE *f = path ? fopen(path, "r") : NULL;
    char *text, line[LINE], entry[64];
    size_t len = strlen(key), size = 0;
    int replaced = 0;
    if (!f)
        return -1;
    fseek(f, 0, SEEK_END);
    text = calloc(1, (size_t)ftell(f) + sizeof entry);
    rewind(f);
    snprintf(entry, sizeof entry, "%s %02X%02X%02X%02X\n", key, data[0], data[1], data[2], data[3]);
    while (fgets(line, sizeof line, f))
    {
        if (strncmp(line, key, len) == 0 && (line[len] == ' ' || line[len] == '\t'))
        {
            strcpy(line, replaced ? "" : entry);
            replaced = 1;
        }
        strcpy(text + size, line);
        size += strlen(line);
    }
    fclose(f);
    if (!replaced)
    {
        if (size > 0 && text[size - 1] != '\n')
            text[size++] = '\n';
        strcpy(text + size, entry);
        size += strlen(entry);
    }
    f = fopen(path, "w");
    if (f)
    {
        fwrite(text, 1, size, f);
        fclose(f);
    }
    free(text);
    return f ? 0 : -1;
}

/* The key of a Hitag or EM4305 page's line: "<chip>.<page>". */
static const char *page_key(char *key, const char *chip, int page)
{
    snprintf(key, 32, "%s.%d", chip, page);
    return key;
}

int EM125k_init(void) { return 1; }
int EM125k_free(void) { return 1; }
int RF_ISO14443A_init(void) { return 1; }
int RF_ISO14443A_free(void) { return 1; }

int HardwareVersion_125k(unsigned char *data)
{
    char value[LINE];
    if (tag_line("version", value))
        return -1;
    value[254] = 0;
    data[0] = (unsigned char)strlen(value);
    memcpy(data + 1, value, data[0]);
    return 0;
}

/* Mode 0 reads an ID card, 1 an FDX animal tag, 2 an HDX one. */
int EM125k_read(int mode, unsigned char *data)
{
    const char *keys[] = { "id", "fdx", "hdx" };
    return mode >= 0 && mode <= 2 ? read_bytes(keys[mode], data, 254) : -1;
}

/* The caller's buffer holds 32 bytes. */
int EM125k_UID_REQ(int mode, unsigned char *data) { return read_bytes("uid", data, 31); }

int EM125K_GetEm4450UID(unsigned char *data) { return read_bytes("em4450", data, 254); }

int HID_ReadID(uint32_t *uid)
{
    char value[LINE];
    if (tag_line("hid", value))
        return -1;
    uid[0] = (uint32_t)strtoul(value, NULL, 10);
    return 0;
}

int EM125k_ReadHitag(int page, unsigned char *data)
{
    char key[32];
    return read_bytes(page_key(key, "hitag", page), data, 254);
}

int EM125k_WriteHitagPage(int page, const unsigned char *data)
{
    char key[32];
    return write_page(page_key(key, "hitag", page), data);
}

int EM125k_Read4305(int page, unsigned char *data)
{
    char key[32];
    return read_bytes(page_key(key, "em4305", page), data, 254);
}

int EM125k_Write4305(int page, const unsigned char *data)
{
    char key[32];
    return write_page(page_key(key, "em4305", page), data);
}
