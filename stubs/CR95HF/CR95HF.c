/*
 * Stand-in for CR95HF.dll (not the reader maker's library): a CR95HF reader simulated over the
 * tag files in the folder that NFC_TAG_DIR names (the format is in the README), attached only
 * while NFC_READER is "CR95HF". Built into libCR95HF.so beside the program.
 *
 * A command arrives as ASCII hex with no terminator, so each frame is read by its ISO 15693
 * structure. A reply is NUL-terminated ASCII hex: "80", the length, the response flags, the
 * data, the CRC and a status byte of 00. An error sets the error flag in the response flags.
 */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define BLOCK_COUNT 256
#define BLOCK_SIZE 4

typedef struct
{
    char path[4096];
    char uid[17];
    int ic;
    char password[33];
    unsigned char memory[BLOCK_COUNT * BLOCK_SIZE];
} Tag;

static int attached(void)
{
    const char *name = getenv("NFC_READER");
    return name != NULL && strcmp(name, "CR95HF") == 0;
}

static int hex_value(const char *text, int digits)
{
    char part[9];
    memcpy(part, text, digits);
    part[digits] = 0;
    return (int)strtol(part, NULL, 16);
}

static void load_tag(Tag *tag)
{
    char line[256];
    FILE *file = fopen(tag->path, "r");
    memset(tag->memory, 0, sizeof(tag->memory));
    tag->uid[0] = tag->password[0] = 0;
    tag->ic = 0;
    while (file != NULL && fgets(line, sizeof(line), file) != NULL)
    {
        char key[32], value[64];
        char *comment = strchr(line, '#');
        if (comment != NULL)
            *comment = 0;
        value[0] = 0;
        if (sscanf(line, "%31s %63s", key, value) < 1)
            continue;
        if (strcasecmp(key, "UID") == 0)
            snprintf(tag->uid, sizeof(tag->uid), "%s", value);
        else if (strcasecmp(key, "IC") == 0)
            tag->ic = atoi(value);
        else if (strcasecmp(key, "PASSWORD") == 0)
            snprintf(tag->password, sizeof(tag->password), "%s", value);
        else
            for (int i = 0; i < BLOCK_SIZE; i++)
                tag->memory[atoi(key) * BLOCK_SIZE + i] = (unsigned char)hex_value(value + i * 2, 2);
    }
    if (file != NULL)
        fclose(file);
    for (char *c = tag->uid; *c; c++)
        *c = (char)toupper((unsigned char)*c);
}

static void save_tag(const Tag *tag)
{
    FILE *file = fopen(tag->path, "w");
    if (file == NULL)
        return;
    fprintf(file, "UID %s\nIC %d\n", tag->uid, tag->ic);
    if (tag->password[0])
        fprintf(file, "PASSWORD %s\n", tag->password);
    for (int block = 0; block < BLOCK_COUNT; block++)
    {
        const unsigned char *b = tag->memory + block * BLOCK_SIZE;
        if (b[0] || b[1] || b[2] || b[3])
            fprintf(file, "%d %02X%02X%02X%02X\n", block, b[0], b[1], b[2], b[3]);
    }
    fclose(file);
}

/* Counts the tags in the field and loads the first one found. */
static int tags_in_field(Tag *tag)
{
    int count = 0;
    const char *dir_name = getenv("NFC_TAG_DIR");
    DIR *dir = dir_name != NULL ? opendir(dir_name) : NULL;
    struct dirent *entry;
    while (dir != NULL && (entry = readdir(dir)) != NULL)
    {
        size_t length = strlen(entry->d_name);
        if (length > 4 && strcmp(entry->d_name + length - 4, ".tag") == 0)
        {
            if (count++ == 0)
            {
                snprintf(tag->path, sizeof(tag->path), "%s/%s", dir_name, entry->d_name);
                load_tag(tag);
            }
        }
    }
    if (dir != NULL)
        closedir(dir);
    return count;
}

/* CRC-16 of ISO/IEC 15693: polynomial 0x8408 reflected, preset 0xFFFF, inverted. */
static unsigned short crc15693(const unsigned char *data, int length)
{
    unsigned short crc = 0xFFFF;
    for (int i = 0; i < length; i++)
    {
        crc ^= data[i];
        for (int bit = 0; bit < 8; bit++)
            crc = (crc & 1) ? (crc >> 1) ^ 0x8408 : crc >> 1;
    }
    return (unsigned short)~crc;
}

static void reply(char *out, unsigned char flags, const unsigned char *data, int length)
{
    unsigned char frame[64];
    frame[0] = flags;
    memcpy(frame + 1, data, length);
    unsigned short crc = crc15693(frame, length + 1);
    frame[length + 1] = (unsigned char)(crc & 0xFF);
    frame[length + 2] = (unsigned char)(crc >> 8);
    frame[length + 3] = 0;
    sprintf(out, "80%02X", length + 4);
    for (int i = 0; i < length + 4; i++)
        sprintf(out + 4 + i * 2, "%02X", frame[i]);
}

static void error_reply(char *out, unsigned char code)
{
    reply(out, 0x01, &code, 1);
}

/* The UID least significant byte first, as the air interface carries it. */
static void put_uid(unsigned char *data, const Tag *tag)
{
    for (int i = 0; i < 8; i++)
        data[i] = (unsigned char)hex_value(tag->uid + (7 - i) * 2, 2);
}

int CR95HFDLL_USBconnect(void)
{
    return attached() ? 0 : 1;
}

int CR95HFDLL_USBhandlecheck(void)
{
    return attached() ? 0 : 1;
}

int CR95HFDll_Echo(char *reply_text)
{
    if (!attached())
        return 1;
    strcpy(reply_text, "55");
    return 0;
}

/* Protocol select; NFCSmartTool selects ISO 15693 (01 0D). */
int CR95HFDll_Select(const char *command, char *reply_text)
{
    if (!attached())
        return 1;
    strcpy(reply_text, "0000");
    return 0;
}

int CR95HFDll_SendReceive(const char *command, char *reply_text)
{
    Tag tag;
    unsigned char data[40];
    if (!attached())
        return 1;
    int flags = hex_value(command, 2);
    int code = hex_value(command + 2, 2);
    if (tags_in_field(&tag) != 1)
    {
        error_reply(reply_text, 0x0F);
        return 0;
    }
    int block = hex_value(command + 4, 2);
    switch (code)
    {
    case 0x01: /* inventory: DSFID, UID */
        if ((flags & 0x04) == 0)
        {
            error_reply(reply_text, 0x02);
            break;
        }
        data[0] = 0;
        put_uid(data + 1, &tag);
        reply(reply_text, 0, data, 9);
        break;
    case 0x2B: /* system information: info flags, UID, DSFID, AFI, memory size, IC reference */
        data[0] = 0x0F;
        put_uid(data + 1, &tag);
        data[9] = 0;
        data[10] = 0;
        data[11] = BLOCK_COUNT - 1;
        data[12] = BLOCK_SIZE - 1;
        data[13] = (unsigned char)tag.ic;
        reply(reply_text, 0, data, 14);
        break;
    case 0x20: /* read single block */
        reply(reply_text, 0, tag.memory + block * BLOCK_SIZE, BLOCK_SIZE);
        break;
    case 0x21: /* write single block, byte 0 first */
        for (int i = 0; i < BLOCK_SIZE; i++)
            tag.memory[block * BLOCK_SIZE + i] = (unsigned char)hex_value(command + 6 + i * 2, 2);
        save_tag(&tag);
        reply(reply_text, 0, data, 0);
        break;
    case 0x23: /* read multiple blocks: the count byte is one less than the number of blocks */
    {
        int count = hex_value(command + 6, 2) + 1;
        if (block + count > BLOCK_COUNT)
            error_reply(reply_text, 0x10);
        else
            reply(reply_text, 0, tag.memory + block * BLOCK_SIZE, count * BLOCK_SIZE);
        break;
    }
    case 0xB3: /* present password: maker code 02, password number, 4 bytes (M24LR) or 8 (ST25DV) */
    {
        size_t length = (tag.ic == 36 || tag.ic == 38) ? 16 : 8;
        if (hex_value(command + 4, 2) == 0x02 && strlen(tag.password) == length
            && strncasecmp(command + 8, tag.password, length) == 0)
            reply(reply_text, 0, data, 0);
        else
            error_reply(reply_text, 0x0F);
        break;
    }
    default:
        error_reply(reply_text, 0x01);
        break;
    }
    return 0;
}
