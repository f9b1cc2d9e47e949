/*
 * Stand-in for the two Windows Installer (msi.dll) functions the library calls, for Mono on
 * Linux. The installed products are a data file named by the environment variable
 * EVLELIX_MSI_PRODUCTS, in INI form: one section per product code ("{...}") with the keys
 * UpgradeCode and the product properties (ProductName, VersionString, ...).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_SUCCESS 0
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608
#define LIST_SIZE 65536

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, int size, const char *file);

static const char *products(void)
{
    const char *file = getenv("EVLELIX_MSI_PRODUCTS");
    return file != NULL ? file : "";
}

static int product_known(const char *product)
{
    char value[64];
    return GetPrivateProfileString(product, "UpgradeCode", "", value, sizeof(value), products()) > 0;
}

unsigned int MsiEnumRelatedProducts(const char *upgrade_code, unsigned int reserved, unsigned int index, char *product_buf)
{
    char *sections = malloc(LIST_SIZE), value[64];
    unsigned int found = 0;
    GetPrivateProfileString(NULL, NULL, "", sections, LIST_SIZE, products());
    for (char *product = sections; *product; product += strlen(product) + 1) {
        GetPrivateProfileString(product, "UpgradeCode", "", value, sizeof(value), products());
        if (strcasecmp(value, upgrade_code) == 0 && found++ == index) {
            strncpy(product_buf, product, 38);
            product_buf[38] = '\0';
            free(sections);
            return ERROR_SUCCESS;
        }
    }
    free(sections);
    return ERROR_NO_MORE_ITEMS;
}

unsigned int MsiGetProductInfo(const char *product, const char *property, char *buffer, int *length)
{
    char value[4096];
    int n;
    if (!product_known(product)) return ERROR_UNKNOWN_PRODUCT;
    /* a property that is not set reads as the default "\1" */
    GetPrivateProfileString(product, property, "\1", value, sizeof(value), products());
    if (strcmp(value, "\1") == 0) return ERROR_UNKNOWN_PROPERTY;
    n = (int)strlen(value);
    if (buffer == NULL || *length <= n) {
        *length = n;
        return ERROR_MORE_DATA;
    }
    memcpy(buffer, value, n + 1);
    *length = n;
    return ERROR_SUCCESS;
}
